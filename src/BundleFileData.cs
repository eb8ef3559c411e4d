/*
 * Serializable Unity asset listing files, each with a name and a size.
 */
using UnityEngine;
using System.Collections.Generic;

public class BundleFileData : ScriptableObject
{
    public List<FileData> files = new List<FileData>();
}

[System.Serializable]
public class FileData
{
    public string fileName;
    public long size;
}
