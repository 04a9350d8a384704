using System;

using System.Collections;
using IBM.WSRR.VSPackage.WSRRCoreSDO;

namespace IBM.WSRR.VSPackage.SRData
{
    /// <summary>
    /// A user-defined relationship: its name, its source object and the bsrURIs of its targets.
    /// Its children are the targets found among its relevant entities.
    /// </summary>
    public class RelationshipItem : AbstractItem
    {
        private string _name;
        private string[] _targets;

        /// <summary>
        /// A new relationship to the objects chosen by the user; it has no source object yet. The
        /// target objects and their own relevant entities make its entity table, the first entity
        /// seen winning for a repeated bsrURI.
        /// </summary>
        public RelationshipItem(string name, BaseObjectItem[] targets)
        {
            this._name = name;
            this._targets = new string[targets.Length];
            for (int i = 0; i < targets.Length; i++)
            {
                BaseObject target = targets[i].GetBaseObject();
                this._targets[i] = target.bsrURI;
                if (!this._relevantEntities.Contains(target.bsrURI))
                {
                    this._relevantEntities.Add(target.bsrURI, target);
                }
                IDictionaryEnumerator entities = targets[i].GetRelevantEntities().GetEnumerator();
                while (entities.MoveNext())
                {
                    if (!this._relevantEntities.Contains(entities.Key))
                    {
                        this._relevantEntities.Add(entities.Key, entities.Value);
                    }
                }
            }
        }

        /// <summary>
        /// A relationship held by source; the entity table is shared with the caller, not copied.
        /// </summary>
        public RelationshipItem(string name, BaseObject source, string[] targetIds, Hashtable relevantEntities)
        {
            this._name = name;
            this._baseObject = source;
            this._targets = targetIds;
            this._relevantEntities = relevantEntities;
        }

        public override String GetName()
        {
            return this._name;
        }

        /// <summary>
        /// The source object; null for a relationship made from chosen targets.
        /// </summary>
        public BaseObject GetBaseObject()
        {
            return this._baseObject;
        }

        /// <summary>
        /// The targets' bsrURIs; null when the relationship was read without targets.
        /// </summary>
        public string[] GetTargets()
        {
            return this._targets;
        }

        public int GetTargetsCount()
        {
            if (this._targets == null)
            {
                return 0;
            }
            return this._targets.Length;
        }

        public Hashtable GetTargetRelevantEntities()
        {
            return this._relevantEntities;
        }

        public override bool HasChildren()
        {
            return GetTargetsCount() > 0;
        }

        /// <summary>
        /// One object item per target found among the relevant entities; a relationship has no
        /// relationship items of its own.
        /// </summary>
        protected override void ResolveChildren(ArrayList childBaseObjectItems, ArrayList childRelationshipItems)
        {
            if (this._targets != null)
            {
                AddTargetItems(childBaseObjectItems, this._targets);
            }
        }
    }
}
