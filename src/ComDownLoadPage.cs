/*
 * Callback types that report download progress, success with a buffer number, and failure.
 */
using UnityEngine;

public delegate void DidDownloadPer(float per);

public delegate void DidDownloadSuccess(AssetBundleResult result, int buf_no);

public delegate void DidDownloadFailure(AssetBundleResult result);
