using System;
using System.Collections.Generic;

namespace Infraestructure.Welronexo.DTO.Order
{
    public class OrderDetailGpsRequestDTO
    {
        public string InitHour { get; set; }
        public string Plate { get; set; }
        public string StrSegSepstring { get; set; }
        public string PlantCode { get; set; }
        public string JobCode { get; set; }
        public string ClientCode { get; set; }
    }

    /// <summary>
    /// The mixer's GPS track: one point per report.
    /// </summary>
    public class OrderDetailGpsResponseDTO
    {
        public List<UbicacionMixer> GPSMixer { get; set; }

        public class UbicacionContract
        {
        }

        public class UbicacionItem
        {
        }

        public class UbicacionMixer
        {
            public DateTime Fecha { get; set; }
            public double Latitud { get; set; }
            public double Longitud { get; set; }
        }
    }
}
