/*
 * Plain Exception subclass with no fields; both constructors forward unchanged to the base.
 */
using System;

namespace Common.Cemento.Exceptions
{
    public class UserWithoutPermissionsException : Exception
    {
		public UserWithoutPermissionsException() : base()
		{

		}

		public UserWithoutPermissionsException(string message) : base(message)
		{

		}
	}
}
