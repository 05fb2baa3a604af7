/*
 * Checks that SetMealChart fills meal1's image, price (" $ 5"), name and calories; the assembly
 * attribute runs the test classes one at a time, because they share the Engine and PlayerPrefs
 * statics.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MealChartTests {
	[Fact]
	public void SetMealChartShowsTheMeal ()
	{
		Scene s = Scene.Load ();
		Sprite sprite = new Sprite ();
		s.mealChart.SetMealChart (new mealChartPropertise { mealSprite = sprite, MealPrice = 5, MealName = "Burger", MealCalorie = 540 });
		Assert.Same (sprite, s.mealChart.meal1.mealImage.sprite);
		Assert.Equal (" $ 5", s.mealChart.meal1.mealPrice.text);
		Assert.Equal ("Burger", s.mealChart.meal1.mealName.text);
		Assert.Equal ("540", s.mealChart.meal1.mealCalorie.text);
	}
}
