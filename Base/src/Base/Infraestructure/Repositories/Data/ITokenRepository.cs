namespace Base.Infraestructure.Repositories.Data
{
    /// <summary>
    /// Tokens of the session; an empty string when none is stored.
    /// </summary>
    public interface ITokenRepository
    {
        string GetTokenCemento();
        string GetTokenWelronexo();
        string GetTokenLogin();
    }
}
