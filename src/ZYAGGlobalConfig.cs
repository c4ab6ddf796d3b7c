/*
 * Holds ad-zone settings as a Unity asset and writes them out as short-keyed JSON.
 * ZYAGGlobalConfig.Encode puts the version, flag and URL under "cf". It then flattens every zone's
 * platform list into one "pf" array, stamping each platform entry with its zone's name and type
 * before ZYAGAdPlatformConfig.Encode writes it. ZYAGAdPlatformConfig.Decode reads the same keys
 * back, one entry at a time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using static PrileTor;

[System.Serializable]
public class ZYAGAdPlatformConfig
{
	//以下两个数据阻止在JSON中定义
	[NonSerialized] public string zoneName;
	[NonSerialized] public ZYAGAdZoneType zoneType;
	// 广告平台Id
	public ZYAGAdPlatformType platfromId;
    // 永远广告的AppId
    public string appId;
    // 永远广告的ZoneId
    public string zoneId;
	// 概率
	public int percentage;
    //优先级
    public int priority;
    //是否启用
    public bool enable;
    // 第几个位置的广告
    [NonSerialized] public int zonePosId;
	public ZYAGAdPlatformConfig()
		{
		}
	// 编码、解码端接收的key代表的意义要和服务端沟通好
	public void Encode (JsonData jsonData){
        jsonData["pn"] = zoneName;
		jsonData["pi"] = (int)platfromId;
        jsonData["pk"] = appId;
        jsonData["ppk"] = zoneId;

        jsonData["pe"] = percentage;
        jsonData["or"] = priority;
        jsonData["pti"] = (int)zoneType;

        jsonData["pd"] = zonePosId;
        jsonData["en"] = enable;
	}

	public void Decode (JsonData jsonData)
	{
		IDictionary dictionary = jsonData;
		zoneName = dictionary.Contains("pn") ? (string)jsonData["pn"] : "";
		platfromId = (ZYAGAdPlatformType)(dictionary.Contains("pi") ? (int)jsonData["pi"] : 0);
		appId = dictionary.Contains("pk") ? (string)jsonData["pk"] : ""; 
        zoneId = dictionary.Contains("ppk") ? (string)jsonData["ppk"] : "";
        percentage = dictionary.Contains("pe") ? (int)jsonData["pe"] : 0;
		priority = dictionary.Contains ("or") ? (int)jsonData ["or"] : 0;
        zoneType = (ZYAGAdZoneType)(dictionary.Contains("pti") ? (int)jsonData["pti"] : 0);
        zonePosId = dictionary.Contains("pd") ? (int)jsonData["pd"] : 0;
        enable = dictionary.Contains("en") && (bool)jsonData["en"];
	}
}

[System.Serializable]
public class ZYAGAdZoneConfig
{
    public bool useDefaultConfigs;
	public string zoneName;
	// 广告类型
	public ZYAGAdZoneType zoneType;
    public List<ZYAGAdPlatformConfig> plaformConfigs;
}

/// <summary>
/// Wrap the config
/// </summary>
public class ZYAGGlobalConfig : ScriptableObject {
	public int configVersion;
	public int useUmeng;
	public string domainUrl;
	public string bannerRefreshInterval;	// banner刷新时常
    public List<ZYAGAdZoneConfig> zoneConfigs;

	public ZYAGGlobalConfig()
		{
		}
	// 编码、解码端接收的key代表的意义要和服务端沟通好
	public void Encode (JsonData jsonData){
		JsonData globalJsonData = new JsonData();
		globalJsonData.SetJsonType (JsonType.Object);
		{
			globalJsonData["vn"] = configVersion;
			globalJsonData["uu"] = useUmeng;
			globalJsonData["du"] = domainUrl;

		}
		jsonData["cf"] = globalJsonData;
		
		JsonData zoneConfigsJsonData = new JsonData();
		zoneConfigsJsonData.SetJsonType (JsonType.Array);
		foreach (var zoneConfig in zoneConfigs) 
		{
			foreach (var platformConfig in zoneConfig.plaformConfigs)
			{
				platformConfig.zoneName = zoneConfig.zoneName;
				platformConfig.zoneType = zoneConfig.zoneType;
				JsonData temp = new JsonData ();
				temp.SetJsonType (JsonType.Object);
				platformConfig.Encode (temp);
				zoneConfigsJsonData.Add (temp);
			}
		}
		jsonData["pf"] = zoneConfigsJsonData;
	}

}
