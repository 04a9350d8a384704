using System;

using System.Collections;
using IBM.WSRR.VSPackage.SRUtil;
using IBM.WSRR.VSPackage.WSRRCoreSDO;

namespace IBM.WSRR.VSPackage.SRData
{
    /// <summary>
    /// An item of the tree: an object, or one of its relationships. Its children are worked out
    /// from the object and its relevant entities on first use and kept until SetIsResolved(false).
    /// </summary>
    public abstract class AbstractItem
    {
        protected BaseObject _baseObject;

        /// <summary>
        /// Entities of the object's graph, keyed by bsrURI; children are looked up here.
        /// </summary>
        protected Hashtable _relevantEntities = new Hashtable();

        private bool _isResolved = false;
        private ArrayList _childBaseObjectItems = new ArrayList();
        private ArrayList _childRelationshipItems = new ArrayList();

        public abstract bool HasChildren();

        public abstract String GetName();

        /// <summary>
        /// False makes the next call for children work them out again from the object as it is now.
        /// </summary>
        public void SetIsResolved(bool isResolved)
        {
            this._isResolved = isResolved;
        }

        public ICollection GetChildBaseObjectItems()
        {
            Resolve();
            return this._childBaseObjectItems;
        }

        public ICollection GetChildRelationshipItems()
        {
            Resolve();
            return this._childRelationshipItems;
        }

        /// <summary>
        /// The relationship items first, then the object items.
        /// </summary>
        public ArrayList GetAllChildrens()
        {
            ArrayList childrens = new ArrayList(GetChildRelationshipItems());
            childrens.AddRange(GetChildBaseObjectItems());
            return childrens;
        }

        private void Resolve()
        {
            if (!this._isResolved)
            {
                this._childBaseObjectItems = new ArrayList();
                this._childRelationshipItems = new ArrayList();
                ResolveChildren(this._childBaseObjectItems, this._childRelationshipItems);
                this._isResolved = true;
            }
        }

        /// <summary>
        /// For an object: the targets of its predefined relationships that are among the relevant
        /// entities (targets not in the graph are left out), and one relationship item per
        /// user-defined relationship. The children share this item's entity table.
        /// </summary>
        protected virtual void ResolveChildren(ArrayList childBaseObjectItems, ArrayList childRelationshipItems)
        {
            IDictionaryEnumerator relationships = WSObjectHelper.GetPredefinedRelationships(this._baseObject).GetEnumerator();
            while (relationships.MoveNext())
            {
                AddTargetItems(childBaseObjectItems, (string[])relationships.Value);
            }

            if (this._baseObject.userDefinedRelationships != null)
            {
                foreach (UserDefinedRelationship relationship in this._baseObject.userDefinedRelationships)
                {
                    childRelationshipItems.Add(new RelationshipItem(relationship.name, this._baseObject,
                        WSObjectHelper.GetIdRefs(relationship.targets), this._relevantEntities));
                }
            }
        }

        /// <summary>
        /// One object item per target found among the relevant entities, in the targets' order;
        /// targets not in the graph are left out.
        /// </summary>
        protected void AddTargetItems(ArrayList childBaseObjectItems, string[] targets)
        {
            foreach (string target in targets)
            {
                BaseObject targetObject = (BaseObject)this._relevantEntities[target];
                if (targetObject != null)
                {
                    childBaseObjectItems.Add(new BaseObjectItem(targetObject, this._relevantEntities));
                }
            }
        }
    }
}
