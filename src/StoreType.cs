/// <summary>
/// Names three stores, ChinaStore, GooglePlay and iOS, with the values 0 to 2.
/// </summary>
public enum StoreType
{
    ChinaStore,
    GooglePlay,
    iOS
}
