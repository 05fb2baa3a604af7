/*
 * Fills a meal card's image, price, name and calorie text from a mealChartPropertise; ButtonValue
 * holds one such card and passes each SetMealChart call straight to it.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class mealPropertise{
	public Image mealImage;
	public Text mealPrice;
	public Text mealName;
	public Text mealCalorie;

	public void setValue(mealChartPropertise mcp){
		mealImage.sprite = mcp.mealSprite;
		mealPrice.text = " $ " + mcp.MealPrice;
		mealName.text = mcp.MealName;
		mealCalorie.text = string.Empty + mcp.MealCalorie;
	}
}
public class ButtonValue : MonoBehaviour {
	public mealPropertise meal1 = new mealPropertise();

	public void SetMealChart(mealChartPropertise mcp){
		meal1.setValue (mcp);
	}
}
