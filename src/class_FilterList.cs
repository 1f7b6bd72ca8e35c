/// <summary>
/// Holds an array of objFilter items together with a long index value.
/// </summary>
public class FilterList
{
    public objFilter[] filters;
    public long index;
}
