/*
 * Declares only an awaitable message-display delegate with optional accept and cancel callbacks.
 */
using System;
using System.Threading.Tasks;

namespace LibraryShared.Classes.Services
{
    public delegate Task ShowMessageHandler(string message,Action acceptAction = null, Action cancelAction = null);
}
