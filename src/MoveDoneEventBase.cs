/*
 * Declares an empty public class; derived classes inherit only object's members from it.
 */
namespace BlockingFiveNamespace {
public class MoveDoneEventBase  {
	
}
}
