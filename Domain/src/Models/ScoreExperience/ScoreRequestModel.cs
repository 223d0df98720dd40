/*
 * Holds a score submission: a numeric quality with its text, the response and survey ids, and a
 * ScoreDateModel payload.
 */
using Newtonsoft.Json;

namespace Domain.Base.Models.Order
{
    public class ScoreRequestModel
    {
        public ScoreDateModel Data { get; set; }
        public int Quality { get; set; }
        public string QualityText { get; set; }
        public string ResponseId { get; set; }
        public string SurveyId { get; set; }

    }
}
