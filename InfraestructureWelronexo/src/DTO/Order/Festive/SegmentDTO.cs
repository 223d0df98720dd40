using System;

namespace Infraestructure.Welronexo.DTO.Order.Festive
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex); the members are those the profile maps.
    public class SegmentAndScheduleDTO
    {
        public string Segmento { get; set; }
        public string Horario { get; set; }
    }

    public class SegmentClientDTO
    {
        public string SegmentoUnoInicio { get; set; }
        public string SegmentoUnoFinal { get; set; }
        public string SegmentoDosInicio { get; set; }
        public string SegmentoDosFinal { get; set; }
        public string SegmentoTresInicio { get; set; }
        public string SegmentoTresFinal { get; set; }
        public string SegmentoCuartoInicio { get; set; }
        public string SegmentoCuartoFin { get; set; }
        public string Ciudad { get; set; }
        public DateTime Fecha { get; set; }
        public double Porcentaje { get; set; }
    }
}
