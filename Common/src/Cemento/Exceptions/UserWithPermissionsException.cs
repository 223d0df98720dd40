/*
 * Carries only what Exception carries; the message constructor passes its text straight to the
 * base.
 */
using System;

namespace Common.Cemento.Exceptions
{
    public class UserWithPermissionsException : Exception
    {
		public UserWithPermissionsException() : base()
		{

		}

		public UserWithPermissionsException(string message) : base(message)
		{

		}
	}
}
