/// <summary>
/// Contract requiring implementers to provide one parameterless method, first.
/// </summary>
public interface tempscript1 
{
    void first();
}
