/*
 * Defines three shared material groups whose ids run FORANEO 1, URBANO 2, SABANA 3, not in
 * declaration order, while codes run from 800 for URBANO to 802 for SABANA.
 */
using Common.Enum;
using System;

namespace Library.Cemento.Classes.V3.Enum
{
    public static class GroupMaterialEnum
    {

        public static GroupMaterial URBANO = new GroupMaterial()
        {
            Id = 2,
            Name = "URBANO",
            Code = "800"
        };

        public static GroupMaterial FORANEO = new GroupMaterial()
        {
            Id = 1,
            Name = "FORANEO",
            Code = "801"
        };

        public static GroupMaterial SABANA = new GroupMaterial()
        {
            Id = 3,
            Name = "SABANA",
            Code = "802"
        };

    }
}
