/*
 * A complaint subject whose ToString returns Subject, so converting it to a string yields the
 * subject text.
 */
namespace Domain.Response.Complaints
{
    public class ComplaintSubjectResponseModel
    {
        public int ComplaintSubjectId { get; set; }
        public string Subject { get; set; }
        public override string ToString() => Subject;
    }
}
