/*
 * Shows the text of a key file on external storage in this object's Text component, reading once
 * at start and again when read permission is granted.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.UI;

public class GetText : MonoBehaviour
{
    private string[] strs = new String[] { Permission.ExternalStorageRead };

    private void Start() {
        PermissionCallbacks callbacks = new PermissionCallbacks();
        callbacks.PermissionDenied += PermissionCallbacks_PermissionDenied;
        callbacks.PermissionGranted += PermissionCallbacks_PermissionGranted;
        callbacks.PermissionDeniedAndDontAskAgain += PermissionCallbacks_PermissionDeniedAndDontAskAgain;
        Permission.RequestUserPermission(strs[0], callbacks);
        // The permission request does not wait for an answer, so this first read can find no
        // access; the grant callback reads again.
        GetKey();
    }

    private void GetKey() {
        if (Directory.Exists("/storage/emulated/0/GameKey") && File.Exists("/storage/emulated/0/GameKey/key.txt")) {
            try {
                GetComponent<Text>().text = File.ReadAllText("/storage/emulated/0/GameKey/key.txt");
            }
            catch (Exception e) {
                GetComponent<Text>().text = e.Message;
                // The error message stays visible while the rethrow passes the exception on to
                // Unity.
                throw;
            }
        }
    }

    private void PermissionCallbacks_PermissionDeniedAndDontAskAgain(string obj)
    {
    }

    private void PermissionCallbacks_PermissionGranted(string obj)
    {
        GetKey();
    }

    private void PermissionCallbacks_PermissionDenied(string obj)
    {
        GetComponent<Text>().text = "没有给权限，获取失败";
    }

    private IEnumerator doLoadByWWW(string path)
    {
        WWW w = new WWW(path);
        // Yielding the request waits until it finishes before its text is read.
        yield return w;
        GetComponent<Text>().text =w.text;
    }
}
