/*
 * Enum that tells a base-class object from a subclass object.
 */
namespace DustinHorne.Json.Examples
{
	public enum JNObjectType
	{
		BaseClass,
		SubClass
	}
}
