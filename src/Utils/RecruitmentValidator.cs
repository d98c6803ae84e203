/*
 * Checks the login fields before any call is made; the result maps a field name to its prompt, or
 * holds only the "valid" key.
 */
using System;
using System.Collections.Generic;

using VelreRex.Resx;

namespace Utils
{
    public static class RecruitmentValidator
    {
        /// <summary>
        /// {"valid": "true"} when both are given, otherwise one message per empty field.
        /// </summary>
        public static Dictionary<string, string> ValidateLogin(string user, string pass)
        {
            var result = new Dictionary<string, string>();
            // Whitespace-only input counts as empty. For example, user "  " and password "x" give
            // {"username": the enter-username prompt}.
            if (String.IsNullOrWhiteSpace(user))
            {
                result.Add("username", AppResources.placeholder_enter_username);
            }
            if (String.IsNullOrWhiteSpace(pass))
            {
                result.Add("password", AppResources.placeholder_enter_password);
            }
            // "valid" is added only when no field message was added.
            if (result.Count == 0)
            {
                result.Add("valid", "true");
            }
            return result;
        }
    }
}
