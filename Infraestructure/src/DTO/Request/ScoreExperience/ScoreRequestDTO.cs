namespace Infraestructure.DTO.Request.ScoreExperience
{
    /// <summary>
    /// Experience score submission; its property names are the keys sent.
    /// </summary>
    public class ScoreRequestDTO
    {
        public int Quality { get; set; }
        public string QualityText { get; set; }
        public string ResponseId { get; set; }
        public string SurveyId { get; set; }
    }
}
