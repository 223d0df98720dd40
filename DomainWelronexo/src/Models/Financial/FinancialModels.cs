namespace Domain.Welronexo.Models.Financial
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class AdvanceRequestModel { }
    public class AdvanceResponseModel { }
    public class PurseRequestModel { }
    public class PurseResponseModel { }
}
