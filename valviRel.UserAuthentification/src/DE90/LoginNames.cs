/*
 * Stores its own list of user items, filled with every item of the list passed to the constructor;
 * CompareLogin returns true whatever the state.
 */
using System.Collections.Generic;

namespace valviRel.UserAuthentification.DE90
{
    public class LoginNames
    {
        List<UserNameItem> login;
        public LoginNames(List<UserNameItem> users)
        {
            login = new List<UserNameItem>();

            foreach (UserNameItem un in users)
            {
                login.Add(un);
            }
        }
        public bool CompareLogin()
        {
            return true;
        }


    }
}
