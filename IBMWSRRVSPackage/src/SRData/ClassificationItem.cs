/*
 * Holds one classification entry as a display name, a system name, a URI and an exact flag. Only
 * the exact flag can change after construction. The exact flag picks the image index (0 or 1), and
 * the display text falls back to the URI when the name is empty.
 */
using System;

namespace IBM.WSRR.VSPackage.SRData
{
    public class ClassificationItem
    {
        String _name;
        String _systemName;
        String _uri;
        bool _isExact = true;
        public ClassificationItem(String name, String systemName, String uri, bool isExact)
        {
            _name = name;
            _systemName = systemName;
            _uri = uri;
            _isExact = isExact;
        }

        public bool GetIsExact()
        {
            return _isExact;
        }

        public void SetIsExact(bool isExact)
        {
            _isExact = isExact;
        }

        public String GetUri()
        {
            return _uri;
        }

        public String GetName()
        {
            return _name;
        }

        public String GetSystemName()
        {
            return _systemName;
        }

        /// <summary>
        /// Maps the exact flag to an image index: an exact item gives 0 and any other gives 1, so
        /// an item created with isExact false and later set true moves from 1 to 0.
        /// </summary>
        public int GetImageIndex()
        {
            if (_isExact)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// The copy has the same four values, so later SetIsExact calls on either item leave the
        /// other unchanged.
        /// </summary>
        public ClassificationItem Clone()
        {
            return new ClassificationItem(_name, _systemName, _uri, _isExact);
        }
        /// <summary>
        /// A name of length zero makes the text the URI, so an item named "" with URI "u" shows
        /// "u".
        /// </summary>
        public override string ToString()
        {
            if (_name.Length != 0)
            {
                return _name;
            }
            return _uri;
        }
    }
}
