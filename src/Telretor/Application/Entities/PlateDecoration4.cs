/*
 * Tints two particle systems toward the current trade item's colour when reset. The left system's
 * start colour is a min/max range, so both ends get the new hue; the right system has one start
 * colour.
 */
namespace Telretor.Application.Entities
{
	using UnityEngine;

	public class PlateDecoration4 : Element
	{
		public ParticleSystem leftparticle;
		public ParticleSystem rightparticle;

		protected override void Reset()
		{
			var main = leftparticle.main;
			ColorHSL colorHSLLeftMin = ColorHSL.FromColor(main.startColor.colorMin);
			ColorHSL colorHSLLeftMax = ColorHSL.FromColor(main.startColor.colorMax);

			// The trade item's colour gives only the hue. Saturation and lightness come from each
			// particle's own start colour.
			ColorHSL colorHSLTradeColor = ColorHSL.FromColor(Node_Color.GetColor(GameData.currentTradeItem));

			colorHSLLeftMin.h = colorHSLTradeColor.h;
			colorHSLLeftMax.h = colorHSLTradeColor.h;
			var left = main.startColor;
			left.colorMin = ColorHSL.ToColor(colorHSLLeftMin);
			left.colorMax = ColorHSL.ToColor(colorHSLLeftMax);
			// MinMaxGradient is a struct, so the edited copy must be assigned back to startColor
			// to take effect.
			main.startColor = left;

			main = rightparticle.main;
			ColorHSL colorHSLRight = ColorHSL.FromColor(main.startColor.color);
			colorHSLRight.h = colorHSLTradeColor.h;
			var right = main.startColor;
			right.color = ColorHSL.ToColor(colorHSLRight);
			main.startColor = right;
		}
	}
}
