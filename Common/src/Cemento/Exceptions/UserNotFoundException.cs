/*
 * User lookup exception; both constructors defer to Exception without adding state.
 */
using System;

namespace Common.Cemento.Exceptions
{
    public class UserNotFoundException : Exception
    {
		
			public UserNotFoundException() : base()
		{

		}

		public UserNotFoundException(string message) : base(message)
		{

		}
	}
}
