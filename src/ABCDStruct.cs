/// <summary>
/// Value type holding four public unsigned 32-bit fields, A through D.
/// </summary>
struct ABCDStruct
{
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
