namespace Common.Cemento.Enum
{
    /// <summary>
    /// An answer to the address question of the address self-management; shown by its name.
    /// </summary>
    public class QuestionOptionModel
    {
        public string IdQuestion { get; set; }
        public string NameQuestion { get; set; }

        public override string ToString()
        {
            return NameQuestion;
        }
    }
}
