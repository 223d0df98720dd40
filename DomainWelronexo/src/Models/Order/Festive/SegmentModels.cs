using System;

namespace Domain.Welronexo.Models.Order.Festive
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex); the members are those the profile maps.
    public class SegmentAndScheduleModel
    {
        public string Segment { get; set; }
        public string Schedule { get; set; }
    }

    public class SegmentClientModel
    {
        public string SegmentOneStart { get; set; }
        public string SegmentOneEnd { get; set; }
        public string SegmentTwoStart { get; set; }
        public string SegmentTwoEnd { get; set; }
        public string SegmentThreeStart { get; set; }
        public string SegmentoThreeEnd { get; set; }
        public string SegmentFourStart { get; set; }
        public string SegmentFourEnd { get; set; }
        public string City { get; set; }
        public DateTime Date { get; set; }
        public double Percentage { get; set; }
    }
}
