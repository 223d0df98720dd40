using System;
using System.Collections.Generic;

namespace Domain.Welronexo.Models.Order.Consult
{
    public class OrderDetailGpsRequestModel
    {
        public string InitHour { get; set; }
        public string Plate { get; set; }
        public string StrSegSepstring { get; set; }
        public string PlantCode { get; set; }
        public string JobCode { get; set; }
        public string ClientCode { get; set; }
    }

    public class OrderDetailGpsResponseModel
    {
        public List<UbicacionMixerModel> GPSMixer { get; set; }

        public class UbicacionContractModel
        {
        }

        public class UbicacionItemModel
        {
        }

        public class UbicacionMixerModel
        {
            public DateTime Fecha { get; set; }
            public double Latitud { get; set; }
            public double Longitud { get; set; }
        }
    }
}
