using System;
using System.Threading.Tasks;

namespace Domain.Cemento.Services
{
    public delegate Task ShowMessageHandler(string message, Action acceptAction = null, Action cancelAction = null);
    public delegate void ReliadDataHandler(bool isEditing);
    public delegate Task GoBackHandler(bool modified = false);
    public delegate void ChangeAvailavilityStateHandler(bool isAvailable);
}
