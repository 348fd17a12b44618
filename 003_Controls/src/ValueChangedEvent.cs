/*
 * Declares a handler signature taking a sender and a ValueChangedEventArg.
 */
namespace Controls
{
    public delegate void ValueChangedEvent(object sender, ValueChangedEventArg e);
}
