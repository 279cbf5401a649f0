namespace Wind
{
    /// <summary>
    /// Error codes of the game server's login_resp.ret; the numbers are those of selrinix.albeza_errordef.
    /// </summary>
    public enum EMainServerErrorCode_Login
    {
        emain_server_error_code_not_regrole = (int)selrinix.albeza_errordef.ALBEZA_ERROR_LOGIN_NOTREGROLE
    }

    /// <summary>
    /// Error codes of the game server's regrole_resp.ret; the numbers are those of selrinix.albeza_errordef.
    /// </summary>
    public enum EMainServerErrorCode_Register
    {
        emain_server_error_code_repeatnick = (int)selrinix.albeza_errordef.ALBEZA_ERROR_REGROLE_REPEATNICK
    }
}
