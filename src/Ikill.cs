/// <summary>
/// Generic contract: implementers receive a kill value of type AA through kills.
/// </summary>
public interface Ikill<AA>  
{
  void kills(AA killss);
}
