/*
 * Lua-facing builder over LitJson: the parameterless constructor starts an empty JSON object, each
 * encode sets or overwrites one key, and getJsonString serializes the result.
 */
using UnityEngine;
using LitJson;

public class JsonObject {
	private JsonData jsonData;
	public JsonObject()
	{
		jsonData = new JsonData();
		jsonData.SetJsonType(JsonType.Object);
	}
	public JsonObject(JsonData data)
	{
		jsonData = data;
	}
	public void encode(string key, string value)
	{
		jsonData[key] = value;
	}
	public void encode(string key, bool value)
	{
		jsonData[key] = value;
	}
	public void encode(string key, double value)
	{
		jsonData[key] = value;
	}
	public void encode(string key, long value)
	{
		jsonData[key] = value;
	}
	public string getJsonString()
	{
		return jsonData.ToJson();
	}
}
