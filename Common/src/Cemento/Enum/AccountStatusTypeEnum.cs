/*
 * Integer constants naming three account status ids, numbered one to three.
 */
using System;

namespace Common.Cemento.Enum
{
    public class AccountStatusTypeEnum
    {
        public const int CARTERA = 1;
        public const int ANTICIPOS = 2;
        public const int DESCARGAR_ESTADO = 3;
    }
}
