using System;
using System.Collections.Generic;

namespace Domain.Welronexo.Models.Order
{
    // Alternativas de entrega de un pedido nuevo; los miembros son los que lee el perfil de
    // AutoMapper (007) hacia las vistas.
    public class OptionGroupModel
    {
        public DateTime DeliverDate { get; set; }
        public List<OptionModel> OptionList { get; set; }
        public bool WaitingPlant { get; set; }
    }

    public class OptionModel
    {
        public long OrderCode { get; set; }
        public int Type { get; set; }
        public string Date { get; set; }
        public List<LoadModel> LoadList { get; set; }
    }

    public class LoadModel
    {
        public int Interval { get; set; }
    }
}
