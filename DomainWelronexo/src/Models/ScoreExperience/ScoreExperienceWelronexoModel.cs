namespace Domain.Welronexo.Models.ScoreExperience
{
    // Pairs of the AutoMapper profiles (007) that the app never calls: the type alone.
    public class ScoreExperienceWelronexoModel { }
}
