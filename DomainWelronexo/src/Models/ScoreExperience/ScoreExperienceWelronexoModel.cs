namespace Domain.Welronexo.Models.ScoreExperience
{
    // Pairs of the AutoMapper profiles (LibraryBase.Welronex) that the app never calls: the type alone.
    public class ScoreExperienceWelronexoModel { }
}
