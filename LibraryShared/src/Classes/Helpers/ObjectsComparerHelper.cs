/*
 * Lists the public properties that differ between two objects of the same runtime type, compared
 * with object.Equals. Primitives, decimal and string are compared whole and reported as 'Value'. A
 * null argument gives an empty list; differing types throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LibraryShared.Classes.Helpers
{
    public class ObjectsComparerHelper
    {
        public static List<string> CompareObjectsSameType(object obj1, object obj2)
        {
            List<string> differences = new List<string>();

            if (obj1 == null || obj2 == null)
                return differences;

            if (obj1.GetType() != obj2.GetType())
                throw new InvalidOperationException("Two objects should be from the same type");

            var type = obj1.GetType();

            //Simple value
            if (type.IsPrimitive || type == typeof(decimal) || type == typeof(string))
            {
                if (!Equals(obj1, obj2))
                    differences.Add("Value");
                return differences;
            }

            //Complex objects
            var properties = type.GetProperties();

            foreach (var property in properties)
            {
                // Equals is shallow: reference-type properties without an Equals override differ
                // unless they are the same instance. Name values 'a' and 'b' give ['Name'].
                if (!Equals(property.GetValue(obj1), property.GetValue(obj2)))
                {
                    differences.Add(property.Name);
                }
            }

            return differences;
        }
    }
}
