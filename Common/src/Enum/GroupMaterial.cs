/*
 * Material group with name, id and code; ToString yields Name, null when unset.
 */
using System;

namespace Common.Enum
{
    public class GroupMaterial
    {
        public string Name { get; set; }
        public int Id { get; set; }
        public string Code { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
