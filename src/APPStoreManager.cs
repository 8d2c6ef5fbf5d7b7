/*
 * An empty SDKPlatformBase subclass that adds no behaviour of its own.
 */
using UnityEngine;

public class APPStoreManager : SDKPlatformBase
{
}
