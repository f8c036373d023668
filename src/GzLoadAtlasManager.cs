/*
 * A lazily created singleton that caches loaded atlases by name and assigns an atlas and sprite
 * name to UI sprites. Border lookups call into Lua for an atlas name and a sprite name, then pass
 * them to SetAtlasAndSprite. That method loads an atlas once, reuses it from atlasDic afterwards,
 * and reports whether both the atlas and the sprite were found. ClearAtlasBuffer empties the
 * cache, so later calls load atlases again.
 */
using System.Collections.Generic;
using UnityEngine;

public class GzLoadAtlasManager
{
	private static GzLoadAtlasManager  instance = null;
    
	public static GzLoadAtlasManager Instance
	{
		get{if(instance == null)
			{
				instance = new GzLoadAtlasManager();
			}
			return instance;
		}
	}

	public Dictionary<string,UIAtlas> atlasDic = new Dictionary<string, UIAtlas>();

	public string[] GetBorderSpriteMessageById(int id)
	{
		// Element 0 of the Lua result is the atlas name and element 1 is the sprite name. A null
		// first element means there is no border.
		object[] getBorder = LuaFramework.Util.CallMethod("HeadBorderDataManager","GetBorderSpriteMessageById",id);
		if(getBorder[0] == null)
			return null;
		string[] message = new string[2];
		message[0] = getBorder[0].ToString();
		message[1] = getBorder[1].ToString();
		return message;
	}
	public string[] SetSpriteByBorderId(UISprite sprite,int borderId)
	{
		string[] message = GetBorderSpriteMessageById(borderId);
		if(message != null)
		{
			string atlasName = message[0];
			string spriteName = message[1];
			
			var ifLoadSucceed =SetAtlasAndSprite(sprite,atlasName,spriteName,"");
			// The sprite object is shown only when both the atlas and the sprite resolved.
			sprite.gameObject.SetActive(ifLoadSucceed);
		}
		else
		{
			sprite.gameObject.SetActive(false);
		}
		return message;
	}
	public void SetHeadSprite(UISprite sprite,string spriteName,string atlasName = "heroHead")
	{
		SetAtlasAndSprite(sprite,atlasName,spriteName,string.Empty);
	}
	
	
	public bool SetAtlasAndSprite(UISprite sprite,string atlasName,string spriteName,string defaultSpriteName = "")
	{
		bool ifLoadSucceed = true;
		// Failed loads are not cached, so each call retries the load.
		if(!atlasDic.ContainsKey(atlasName))
		{
			UIAtlas atlas = LuaFramework.Util.LoadAtlas(atlasName);
			// On failure, sprite.atlas keeps its previous value, and the check below runs against
			// that older atlas.
			if(atlas == null)
			{
				if(Debugger.ifLog)
				{
					Debugger.LogError(atlasName+"图集不存在");
				}
				ifLoadSucceed = false;
			}
			else
			{
				sprite.atlas = atlas;
				atlasDic.Add(atlasName,atlas);
			}
		}
		else
		{
			sprite.atlas = atlasDic[atlasName];
		}
		if(sprite.atlas == null || sprite.atlas.GetSprite(spriteName) == null )
		{
			if(Debugger.ifLog)
			{
				Debugger.LogError(spriteName+"图片不存在");
			}
			ifLoadSucceed = false;
			// A missing sprite falls back to defaultSpriteName, which is empty by default.
			sprite.spriteName = defaultSpriteName;
		}
		else
		{
			sprite.spriteName = spriteName;
		}
		return ifLoadSucceed;
	}

    /// <summary>
    /// 清除缓存
    /// </summary>
    public void ClearAtlasBuffer()
    {
        atlasDic.Clear();
    }

}
