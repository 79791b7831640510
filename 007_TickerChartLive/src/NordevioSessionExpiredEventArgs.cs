/*
 * Event data with a success flag and a token, both plain get/set properties with no validation;
 * IsSuccess reads false and Token reads null until set.
 */
using System;

public class NordevioSessionExpiredEventArgs : EventArgs
{
    #region Varibale for Lisnter Login Session Expired Nordevio
    private bool _isSuccess;
    private string _token;
    #endregion

    #region Public Properties

    public bool IsSuccess
    {
        get
        {
            return _isSuccess;
        }
        set
        {
            _isSuccess = value;
        }
    }

    public string Token
    {
        get
        {
            return _token;
        }
        set
        {
            _token = value;
        }
    }
    #endregion
}
