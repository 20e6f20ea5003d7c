/*
 * Checks what GetText puts in a Text component in three cases: a granted permission with a key
 * file, a denied permission, and no file. The assembly attribute runs all tests serially because
 * they share the static engine and permission state.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class KeyReaderTests
{
    const string KeyFile = "/storage/emulated/0/GameKey/key.txt";

    /// <summary>
    /// Five frames let a permission dialog added during the first frame answer on a later one;
    /// userGrants is then reset to true for later tests.
    /// </summary>
    static string Read(bool userGrants)
    {
        Permission.userGrants = userGrants;
        GameObject keyText = new GameObject("KeyText");
        keyText.AddComponent<Text>().text = "old";
        keyText.AddComponent<GetText>();
        Engine.Play(0.1f);
        Permission.userGrants = true;
        return keyText.GetComponent<Text>().text;
    }

    [Fact]
    public void GrantedShowsTheKeyFile()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(KeyFile));
        File.WriteAllText(KeyFile, "KEY-0042");
        try
        {
            Assert.Equal("KEY-0042", Read(true));
        }
        finally
        {
            File.Delete(KeyFile);
        }
    }

    [Fact]
    public void DeniedShowsTheFailure()
    {
        Assert.Equal("没有给权限，获取失败", Read(false));
    }

    [Fact]
    public void NoKeyFileKeepsTheText()
    {
        Assert.Equal("old", Read(true));
    }
}
