namespace Domain.Models.ScoreExperience
{
    /// <summary>
    /// A cement experience score: the rating, its text and the survey identifiers.
    /// </summary>
    public class ScoreExperienceCementoModel
    {
        public int Quality { get; set; }
        public string QualityText { get; set; }
        public string ResponseId { get; set; }
        public string SurveyId { get; set; }
    }
}
