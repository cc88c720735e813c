/// <summary>
/// Declares no members of its own, so all behaviour comes from
/// SingletonForScripts&lt;StoreManager&gt;.
/// </summary>
public class StoreManager : SingletonForScripts<StoreManager>
{
}
