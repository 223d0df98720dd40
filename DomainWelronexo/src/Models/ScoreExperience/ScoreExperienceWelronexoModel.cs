namespace Domain.Welronexo.Models.ScoreExperience
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ScoreExperienceWelronexoModel { }
}
