// Stands in for the NewJSON helper. JsonDecode parses with LitJson and gives Hashtable for
// objects, ArrayList for arrays, string, double, bool or null; it gives null for bad text.
using System.Collections;
using LitJson;

public static class NewJSON
{
	public static object JsonDecode(string json)
	{
		try
		{
			return ToPlain(JsonMapper.ToObject(json));
		}
		catch (JsonException)
		{
			return null;
		}
	}

	static object ToPlain(JsonData data)
	{
		if (data == null) return null;
		if (data.IsObject)
		{
			Hashtable table = new Hashtable();
			foreach (string key in data.Keys) table[key] = ToPlain(data[key]);
			return table;
		}
		if (data.IsArray)
		{
			ArrayList list = new ArrayList();
			for (int i = 0; i < data.Count; i++) list.Add(ToPlain(data[i]));
			return list;
		}
		if (data.IsString) return (string)data;
		if (data.IsBoolean) return (bool)data;
		if (data.IsInt) return (double)(int)data;
		if (data.IsLong) return (double)(long)data;
		if (data.IsDouble) return (double)data;
		return null;
	}
}
