/*
 * GPS consult result: a work-site location with its name, a mixer location with a timestamp and
 * plate, and an estimated-time string. The constructors create each nested object, so a freshly
 * built instance has no null location to dereference.
 */
using System;

namespace Domain.Response.OrderDetail
{
    public class ConsultGPSResponseModel
    {
        public UbicacionObraModel GPSObra { get; set; }
        public UbicacionMixerModel GPSMixer { get; set; }
        public string TiempoEstimado { get; set; }

        public ConsultGPSResponseModel()
        {
            GPSObra = new UbicacionObraModel();
            GPSMixer = new UbicacionMixerModel();
        }

        public class UbicacionContractModel
        {
            public decimal Latitud { get; set; }
            public decimal Longitud { get; set; }
        }

        public class UbicacionObraModel
        {
            public string NombreObra { get; set; }
            public UbicacionContractModel Ubicacion { get; set; }

            public UbicacionObraModel()
            {
                Ubicacion = new UbicacionContractModel();
            }

            /// <summary>
            /// Builds "lat,lon" text. Decimal ToString follows the current culture, so a comma
            /// decimal separator is replaced in each part before joining. For example, 4.61 and
            /// -74.08 shown as "4,61" and "-74,08" become "4.61,-74.08".
            /// </summary>
            public string Coordenadas()
            {
                return Ubicacion.Latitud.ToString().Replace(',', '.') + "," + Ubicacion.Longitud.ToString().Replace(',', '.');
            }
        }

        public class UbicacionMixerModel
        {
            public UbicacionContractModel Ubicacion { get; set; }
            public DateTime Fecha { get; set; }
            public string Placa { get; set; }

            public UbicacionMixerModel()
            {
                Ubicacion = new UbicacionContractModel();
            }

            public string Coordenadas()
            {
                // Same formatting as UbicacionObraModel.Coordenadas.
                return Ubicacion.Latitud.ToString().Replace(',', '.') + "," + Ubicacion.Longitud.ToString().Replace(',', '.');
            }
        }
    }
}
