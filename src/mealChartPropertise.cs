using UnityEngine;

/// <summary>
/// One meal's data for the meal chart.
/// </summary>
[System.Serializable]
public class mealChartPropertise {
	public Sprite mealSprite;
	public int MealPrice;
	public string MealName;
	public int MealCalorie;
}
