/*
 * Declares a callback type that passes a message string together with a flag marking completion.
 */
using System.DirectoryServices;
using System.Data.SqlClient;


namespace WebSetup.Install
{
    public delegate void PostMsgEventHandler(string strMsg,bool boolFinish);
}
