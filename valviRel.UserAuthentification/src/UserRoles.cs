namespace valviRel.UserAuthentification
{
    /// <summary>
    /// The valviRel roles the valviRel login dialog lists (the levels of valviRel.AccessLevelClass.ACCESS_LEVEL_LIST).
    /// </summary>
    public enum UserRoles
    {
        UNKNOWN = valviRel.AccessLevelClass.ACCESS_LEVEL_LIST.USER_UNKNOWN,
        VIEW = valviRel.AccessLevelClass.ACCESS_LEVEL_LIST.USER_VIEW,
        EDIT = valviRel.AccessLevelClass.ACCESS_LEVEL_LIST.USER_EDIT,
        ADMIN = valviRel.AccessLevelClass.ACCESS_LEVEL_LIST.USER_ADMIN,
        HERSTELLER = valviRel.AccessLevelClass.ACCESS_LEVEL_LIST.USER_MANUFACTURER
    }
}
