using System;
using System.Collections;

namespace IBM.WSRR.VSPackage.SRUtil
{
	internal class ParseUtils
	{
        //------------------------------------------------------------------
        // notBlank
        // Check if text is null or blank
        //------------------------------------------------------------------
        public static bool notBlank(String text) 
        {
            // Whitespace-only text counts as blank, the same as null.
            if (text == null || "".Equals(text.Trim())) 
            {
                return false;
            }

            return true;
        }


        //------------------------------------------------------------------
        // stringArraysMatch
        // Check if two string arrays' entries and sizes match
        //------------------------------------------------------------------
        public static bool StringArraysMatch(String[] arrayOne, String[] arrayTwo)
        {
            // Compares the arrays as multisets: order is ignored and duplicates must match in
            // count. {"a","b","a"} vs {"a","a","b"} is true; {"a","a","b"} vs {"a","b","b"} is
            // false. Two nulls match; one null alone does not.
            bool result = true;

            if (arrayOne != null && arrayTwo != null)
            {
                if (arrayOne.Length == arrayTwo.Length)
                {
                    // now check each entry for a match
                    ArrayList arrayOneCopy = new ArrayList();
                    for (int i = 0; i < arrayOne.Length; i++)
                    {
                        arrayOneCopy.Add(arrayOne[i]);
                    }

                    // iterate over arrayTwo and keep a copy of arrayOne
                    // remove all the entries in arrayTwo from the copied arrayOne.
                    // if at the end of the iteration we have anything left 
                    // in arrayOne then there is some element difference
                    // between the two arrays
                    for (int i = 0; i < arrayTwo.Length && result == true; i++)
                    {
                        if (!arrayOneCopy.Contains(arrayTwo[i]))
                        {
                            result = false;
                        }
                        else
                        {
                            // Remove drops only the first equal entry, which is what makes the
                            // duplicate counts matter.
                            arrayOneCopy.Remove(arrayTwo[i]);
                        }
                    }
                }
                else
                {
                    result = false;
                }
            } 
            else if (arrayOne == null && arrayTwo == null)
            {
                result = true;
            }
            else
            {
                result = false;   // if one array is NULL but the other is not.
            }

            return result;
        }

        //
        // Interpret relative tokens and break pathname into component pieces (segments)
        // This doesn't process windows network shares. it is very basic example of its
        // capabilities.
        // behaves similar to a limited Unix Filename implementation.
        public static ArrayList GetSegments(String pathName, bool resolvePath)
        {
	        ArrayList fileResolved = new ArrayList();

            if (pathName == null || pathName.Length == 0)
            {
                    return new ArrayList();
            }

            // Both separators are accepted. Empty segments from a leading slash or "//" are
            // dropped, so "/a/b" and "a/b" both give [a, b].
            String[] segments = pathName.Split(new char[] { '/', '\\' } );

            for (int i = 0; i < segments.Length; i++)
            {
			        String name = segments[i];

                //-----------------------------------------------
                // ignore marker for current "directory"
                //-----------------------------------------------
                if (name.Equals(".") || name.Length == 0) 
                {
                }
                //-----------------------------------------------
                // now process any relative ".." markers
                //-----------------------------------------------
                else if ((name.Equals("..")) && (resolvePath != false))
                {
                    // A ".." with nothing before it is discarded: "../a" gives [a]. When
                    // resolvePath is false, ".." is kept as an ordinary segment.
                    if (fileResolved.Count > 0)
                    {
                        // remove end of list
                        fileResolved.RemoveAt(fileResolved.Count - 1);
                    }
                } 
                else
                {
                    fileResolved.Add(name);
                }
            }
            return fileResolved;
        }


        //
        // Summary:
        //      This function copies all entries from one ArrayList 
        //  to a new one.
        //
        // Parameters:
        //      originalList
        //
        // returns
        //      New ArrayList that contains the entries of the 
        // originalList
        //
        public static ArrayList CopyImmutableEntries(ArrayList originalList)
        {
            // The copy is shallow: the new list holds the same item references. A null
            // originalList throws when foreach starts.
            ArrayList immutableList = new ArrayList();
            foreach (Object item in originalList)
            {
                immutableList.Add(item);
            }

            return immutableList;
        }
    }
}
