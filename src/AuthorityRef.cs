/*
 * Config table for 公会职位权限: AuthorityRefTable lists rows of a position name and int fields.
 */
using System;
using System.Collections.Generic;

public class AuthorityRefTable : AssetTable
{
    public List<AuthorityRef> infoList = new List<AuthorityRef>();
}

//公会职位权限
[Serializable]
public class AuthorityRef
{
    public int id;
    public string position;
    public int donate;
    public int approval;
    public int notice;
}
