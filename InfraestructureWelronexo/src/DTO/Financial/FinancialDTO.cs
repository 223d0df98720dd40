namespace Infraestructure.Welronexo.DTO.Financial
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class AdvanceRequestDTO { }
    public class AdvanceResponseDTO { }
    public class PurseRequestDTO { }
    public class PurseResponseDTO { }
}
