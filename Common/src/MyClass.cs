/*
 * Declares an empty public class with no members, fields or behaviour.
 */
namespace Common
{
    public class MyClass
    {
    }
}
