/*
 * Holds a site location, a mixer location with its date and plate, and an estimated time as text.
 * The constructors create every nested object, so a fresh instance has no null locations.
 */
using System;

namespace Infraestructure.DTO.Response.OrderDetail
{
    public class ConsultGPSContract
    {
        public UbicacionObra GPSObra { get; set; }
        public UbicacionMixer GPSMixer { get; set; }
        public string TiempoEstimado { get; set; }

        public class UbicacionContract
        {
            public decimal Latitud { get; set; }
            public decimal Longitud { get; set; }
        }

        public class UbicacionObra
        {
            public string NombreObra { get; set; }
            public UbicacionContract Ubicacion { get; set; }

            public UbicacionObra()
            {
                Ubicacion = new UbicacionContract();
            }

            /// <summary>
            /// Builds a "lat,lng" string. Replace turns a culture's comma decimal separator into a
            /// dot, so 4,6 and -74,08 give "4.6,-74.08".
            /// </summary>
            public string Coordenadas()
            {
                return Ubicacion.Latitud.ToString().Replace(',', '.') + "," + Ubicacion.Longitud.ToString().Replace(',', '.');
            }
        }

        public class UbicacionMixer
        {
            public UbicacionContract Ubicacion { get; set; }
            public DateTime Fecha { get; set; }
            public string Placa { get; set; }

            public UbicacionMixer()
            {
                Ubicacion = new UbicacionContract();
            }

            /// <summary>
            /// Formats coordinates the same way as the site location, and throws if Ubicacion has
            /// been set to null after construction.
            /// </summary>
            public string Coordenadas()
            {
                return Ubicacion.Latitud.ToString().Replace(',', '.') + "," + Ubicacion.Longitud.ToString().Replace(',', '.');
            }
        }

        public ConsultGPSContract()
        {
            GPSObra = new UbicacionObra();
            GPSMixer = new UbicacionMixer();
        }
    }
}
