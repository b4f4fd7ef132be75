/*
 * Enums that classify a policy and the kind of value it holds.
 */
namespace PolicyDataUtils
{
	public enum PolicyType : int
	{
		Generic = 1, AuthenticationService = 2, Application = 3
	}

	public enum PolicyValueType : int
	{
		PositiveInteger = 1, BooleanBit = 2, NonNegativeInteger = 3
	}
}
