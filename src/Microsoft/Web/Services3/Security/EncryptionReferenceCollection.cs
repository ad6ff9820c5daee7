/*
 * Holds EncryptionReference objects in an ArrayList in insertion order and allows duplicates. It
 * offers indexed lookup, a count and enumeration.
 */
using System;
using System.Collections;

namespace Microsoft.Web.Services3.Security
{
    internal class EncryptionReferenceCollection
    {
        private ArrayList _referencesList;

        public EncryptionReferenceCollection()
        {
            _referencesList = new ArrayList();
        }

        public EncryptionReference this[int index]
        {
            get
            {
                // An out-of-range index throws, so an empty collection throws for every index.
                if (index < 0 || index >= _referencesList.Count)
                    throw new ArgumentOutOfRangeException("index");

                if (_referencesList.Count == 0)
                    return null;

                int tempIndex = 0;
                
                // Walks the list up to the requested position rather than indexing directly; index
                // 2 returns the third item added.
                foreach (EncryptionReference reference in _referencesList)
                {
                    if (tempIndex == index)
                        return reference;

                    tempIndex++;
                }
    
                return null;
            }
        }

        public void Add(EncryptionReference reference)
        {
            _referencesList.Add(reference);
        }

        public void Add(string reference, string type)
        {
            // Builds the reference through the validating constructor, so a null reference or an
            // unsupported type throws before anything is added.
            _referencesList.Add(new EncryptionReference(reference, type));
        }

        public int Count
        {
            get
            {
                return _referencesList.Count;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _referencesList.GetEnumerator();
        }
    }
}
