/*
 * Holds a private copy of a list of UserNameItem entries: the constructor copies each element into
 * a new list, so later adds or removes on the caller's list don't change it, and a null list
 * throws at the foreach.
 */
using System.Collections.Generic;

namespace valviRel.UserAuthentification.EA1x
{
    public class LoginNames
    {
        List<UserNameItem> login = null;

        public LoginNames(List<UserNameItem> users)
        {
            login = new List<UserNameItem>();
            foreach (UserNameItem item in users)
            {
                login.Add(item);
            }
        }

        /// <summary>
        /// compare filled in login-information with standard 
        /// </summary>
        /// <returns>login OK?</returns>
        public bool CompareLogin()
        {
            bool ok = true;





            return ok;
        }
    }
}
