/// <summary>
/// One ad network as Server.GetSupplierList reads it from the service: Priority orders the
/// networks, Place says where its ads may be shown.
/// </summary>
public class Suplier
{
    public int Id;
    public string Name;
    public int Priority;
    public Ad_Place Place;
}
