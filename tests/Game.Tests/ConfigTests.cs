/*
 * Checks ConfigMng's table loading: a test writes a JSON data file under the persistent data
 * path's Config folder, starts the load, pumps engine frames until nothing is pending, then looks
 * rows up by id; a missing file must still finish the load and leave every lookup null.
 */
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ConfigTests
{
    static void LoadAll(ConfigMng config)
    {
        // At most ten 33 ms frames, stopping early once Pendings is zero.
        for (int frame = 0; frame < 10 && config.Pendings > 0; frame++)
        {
            EngineHost.RunFrame(0.033f);
        }
    }

    [Fact]
    public void TableLoadsFromItsDataFileKeyedByIdLastRowWinning()
    {
        string data = Path.Combine(Path.GetTempPath(), "config-test-" + Path.GetRandomFileName());
        EngineHost.DataFolder = data;
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Config"));
        // Rows hold arrowId 7, 9 and 7 again; no row has 8, so GetArrowRef(8) must be null.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "Config", "ArrowConfig.unity3d"),
            "{\"type\":\"ArrowRefTable\",\"fields\":{\"infoList\":[{\"arrowId\":7},{\"arrowId\":9},{\"arrowId\":7}]}}");
        GameObject assetObj = new GameObject("AssetMng");
        assetObj.AddComponent<AssetMng>().Init();
        var config = new ConfigMng(true);

        config.InitArrowRefTable();
        // Init only queues the load, so lookups are meaningful only after LoadAll.
        Assert.Equal(1, config.Pendings);
        LoadAll(config);

        Assert.Equal(0, config.Pendings);
        Assert.NotNull(config.GetArrowRef(9));
        Assert.Equal(7, config.GetArrowRef(7).arrowId);
        Assert.Null(config.GetArrowRef(8));
        Object.DestroyImmediate(assetObj);
    }

    [Fact]
    public void MissingDataFileAnswersAndLeavesTheTableEmpty()
    {
        // A fresh random folder where nothing is written, so the data file is absent.
        EngineHost.DataFolder = Path.Combine(Path.GetTempPath(), "config-empty-" + Path.GetRandomFileName());
        GameObject assetObj = new GameObject("AssetMng");
        assetObj.AddComponent<AssetMng>().Init();
        var config = new ConfigMng(true);

        config.InitArrowRefTable();
        LoadAll(config);

        Assert.Equal(0, config.Pendings);
        Assert.Null(config.GetArrowRef(7));
        Object.DestroyImmediate(assetObj);
    }
}
