/// <summary>
/// The kind of signal that a SignalType holds. No script names a value of it.
/// </summary>
public enum Signals
{
}
