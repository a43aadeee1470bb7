using UnityEngine;

/// <summary>
/// One dress-up item. A locked item stays locked until "True" is saved under name + "_" +
/// imageName.
/// </summary>
public class BaseItem
{
	public string name;
	public string imageName;
	public bool isLocked;

	public BaseItem(string name, string imageName, string iconName, bool isAvailable, bool isPurchased, int price, bool isLocked)
	{
		this.name = name;
		this.imageName = imageName;
		this.isLocked = isLocked;
	}

	/// <summary>
	/// True while the item is locked.
	/// </summary>
	public bool ValidateItem()
	{
		return isLocked && PlayerPrefs.GetString(name + "_" + imageName) != "True";
	}

	public void SaveData()
	{
		DataProvider.SaveDataToPrefs(name, imageName);
	}
}
