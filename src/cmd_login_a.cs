/// <summary>
/// 登录服消息号 (0xa0xx/0xa1xx). A message number is the hex suffix of its class name.
/// </summary>
public static class cmd_login_a
{
    public const int pt_login_a001 = 0xa001;
    public const int pt_sdk_auth_failed_a005 = 0xa005;
    public const int pt_usr_list_a102 = 0xa102;
    public const int pt_req_net_a003 = 0xa003;
    public const int pt_queue_info_a104 = 0xa104;
    public const int pt_net_info_a105 = 0xa105;
    public const int pt_req_create_usr_a006 = 0xa006;
    public const int pt_create_usr_list_a107 = 0xa107;
    public const int pt_req_delete_usr_a008 = 0xa008;
    public const int pt_delete_usr_a109 = 0xa109;
    public const int pt_ping_a10a = 0xa10a;
    public const int pt_login_auth_succ_a110 = 0xa110;
}
