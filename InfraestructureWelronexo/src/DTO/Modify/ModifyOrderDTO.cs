namespace Infraestructure.Welronexo.DTO.Modify
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ModifyOrderRequestDto { }
    public class ModifyOrderResponseDto { }
}
