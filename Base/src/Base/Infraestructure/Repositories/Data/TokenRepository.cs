/*
 * Reads three stored tokens from user preferences, one per key (Cemento, Welronexo and login).
 * None of them returns null: a missing value becomes an empty string, so callers never need a null
 * check.
 */
using Common.Base.Dependencies.Preferences;
using Constants.Base;

namespace Base.Infraestructure.Repositories.Data
{
    public class TokenRepository : ITokenRepository
    {
        /// <summary>
        /// This store is only read here; no method in this class writes a token.
        /// </summary>
        IUserPreferencesDependency _userPreferences;
        public TokenRepository(IUserPreferencesDependency userPreferences)
        {
            _userPreferences = userPreferences;
        }

        public string GetTokenCemento()
        {
            var token = _userPreferences.GetStoredStringValue(GlobalConfig.TOKEN);
            if (token == null)
                token = "";
            return token;
        }
        public string GetTokenWelronexo()
        {
            var token = _userPreferences.GetStoredStringValue(GlobalConfig.TOKEN_WELRONEXO);
            if (token == null)
                token = "";
            return token;
        }
        /// <summary>
        /// Obtener token de login
        /// </summary>
        /// <returns>Token de login</returns>
        public string GetTokenLogin()
        {
            var token = _userPreferences.GetStoredStringValue(GlobalConfig.TOKEN_LOGIN);
            if (token == null)
                token = "";
            return token;
        }
    }
}
