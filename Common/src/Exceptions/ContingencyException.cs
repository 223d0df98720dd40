using System;

namespace Common.Exceptions
{
    /// <summary>
    /// Marks a contingency failure; it has only the message constructors, no inner-exception
    /// overload, so wrapping drops the original cause.
    /// </summary>
    public class ContingencyException : Exception
    {
        //
        // Summary:
        //     Inicializa una nueva instancia de la clase System.Exception.
        public ContingencyException() { }

        //
        // Summary:
        //     Inicializa una nueva instancia de la clase System.Exception con un mensaje de
        //     error especificado.
        //
        // Parameters:
        //   message:
        //     Mensaje de error en el que se explica el motivo de la excepción.
        public ContingencyException(string message) : base(message) { }
    }
}
