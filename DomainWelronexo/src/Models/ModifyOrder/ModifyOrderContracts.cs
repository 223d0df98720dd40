namespace Domain.Welronexo.Models.ModifyOrder
{
    // Pares de los perfiles de AutoMapper (007) sin llamadas en la app: solo el tipo.
    public class ModifyOrderRequestContract { }
    public class ModifyOrderResponseContract { }
}
