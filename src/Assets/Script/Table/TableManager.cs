/*
 * Loads five JSON tables from the tables folder under data in the app base directory and keeps
 * each as a dictionary keyed by its rows' id. GetInstance builds the single instance and loads
 * every table on its first call; Init only forces that call. The tables load in a fixed order.
 * Each row must carry every key read for it, or the JSON indexer throws.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using LitJson;

public class TableManager
{
	private static TableManager instance;

	/// <summary>
	/// Joined with no separator, so this relies on BaseDirectory ending in one.
	/// </summary>
	private string _path = System.AppContext.BaseDirectory + "data";

	public Dictionary<int, ConstructionData> ConstructionDataTable = new Dictionary<int, ConstructionData>();
	public Dictionary<int, SpiritData> SpiritDataTable = new Dictionary<int, SpiritData>();
	public Dictionary<int, SkillData> SkillDataTable = new Dictionary<int, SkillData>();
	public Dictionary<int, LevelInfo> LevelInfoTable = new Dictionary<int, LevelInfo>();
	public Dictionary<int, ItemData> ItemDataTable = new Dictionary<int, ItemData>();

	public static void Init(GameObject go)
	{
		GetInstance();
	}

	public static TableManager GetInstance()
	{
		if(instance == null)
		{
			// instance is set before LoadTables runs, so if a load throws, later calls get this
			// partly filled manager instead of retrying.
			instance = new TableManager();
			instance.LoadTables();
		}
		return instance;
	}

	private JsonData LoadTable(string name)
	{
		// A missing file throws from File.ReadAllText; for the name LevelInfo the file read is
		// data/tables/LevelInfo.json.
		string jsonStr = File.ReadAllText(Path.Combine(_path, "tables", name + ".json"));
		return JsonMapper.ToObject(jsonStr);
	}

	private void LoadTables()
	{
		JsonData jsdat = LoadTable("ConstructionData");
		for(int i = 0; i < jsdat.Count; i++)
		{
			JsonData row = jsdat[i];
			ConstructionData data = new ConstructionData();
			data.id = (int)row["id"];
			data.name = row["name"].ToString();
			data.speed = (int)row["speed"];
			data.hp = (int)row["hp"];
			data.destruction = (int)row["destruction"];
			data.toCross = (int)row["toCross"];
			data.life = (int)row["life"];
			data.bonusPoints = (int)row["bonusPoints"];
			data.mobileMode = (int)row["mobileMode"];
			data.callTheImagePath = (int)row["callTheImagePath"];
			data.deathEffectPath = (int)row["deathEffectPath"];
			data.itemId = (int)row["itemId"];
			data.type = (int)row["type"];
			data.specialEffects = (int)row["specialEffects"];
			// A nonzero pairId is what Scenes.Prefabs treats as a door.
			data.pairId = (int)row["pairId"];
			// Dictionary.Add throws ArgumentException on a repeated id, in this and every table.
			ConstructionDataTable.Add(data.id, data);
		}

		jsdat = LoadTable("SpiritData");
		for(int i = 0; i < jsdat.Count; i++)
		{
			JsonData row = jsdat[i];
			SpiritData data = new SpiritData();
			data.id = (int)row["id"];
			data.name = row["name"].ToString();
			// Floats are read as text and then parsed with float.Parse.
			data.moveSpeed = float.Parse(row["moveSpeed"].ToString());
			data.moveSpeedMax = float.Parse(row["moveSpeedMax"].ToString());
			data.bombNumber = (int)row["bombNumber"];
			data.bombNumberMax = (int)row["bombNumberMax"];
			data.lengthOfFlame = (int)row["lengthOfFlame"];
			data.flameMax = (int)row["flameMax"];
			data.hp = (int)row["hp"];
			data.hpMax = (int)row["hpMax"];
			data.life = (int)row["life"];
			data.bonusPoints = (int)row["bonusPoints"];
			data.mobileMode = (int)row["mobileMode"];
			data.moveRange = (int)row["moveRange"];
			data.skill = (int)row["skill"];
			// Unlike ConstructionData, where these two fields are ints, here they are kept as
			// strings.
			data.callTheImagePath = row["callTheImagePath"].ToString();
			data.deathEffectPath = row["deathEffectPath"].ToString();
			SpiritDataTable.Add(data.id, data);
		}

		jsdat = LoadTable("SkillData");
		for(int i = 0; i < jsdat.Count; i++)
		{
			JsonData row = jsdat[i];
			SkillData data = new SkillData();
			data.id = (int)row["id"];
			data.skillName = row["skillName"].ToString();
			data.tips = row["tips"].ToString();
			data.skillStartCd = (int)row["skillStartCd"];
			data.skillEndCd = (int)row["skillEndCd"];
			data.skillDuration = (int)row["skillDuration"];
			data.skillType = (int)row["skillType"];
			data.skillImagePath = (int)row["skillImagePath"];
			SkillDataTable.Add(data.id, data);
		}

		jsdat = LoadTable("LevelInfo");
		for(int i = 0; i < jsdat.Count; i++)
		{
			JsonData row = jsdat[i];
			LevelInfo data = new LevelInfo();
			data.id = (int)row["id"];
			data.name = row["name"].ToString();
			data.type = (int)row["type"];
			LevelInfoTable.Add(data.id, data);
		}

		// These ids are also the names of the item prefabs Scenes.Prefabs registers.
		jsdat = LoadTable("ItemData");
		for(int i = 0; i < jsdat.Count; i++)
		{
			JsonData row = jsdat[i];
			ItemData data = new ItemData();
			data.id = (int)row["id"];
			data.skillName = row["skillName"].ToString();
			data.tips = row["tips"].ToString();
			data.type = (int)row["type"];
			data.recruitment = float.Parse(row["recruitment"].ToString());
			ItemDataTable.Add(data.id, data);
		}
	}
}
