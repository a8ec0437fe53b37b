using System.Linq;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.ViewModels.Parameter;
using Xunit;

namespace SDManager2.Tests
{
    /// <summary>
    /// The live light levels behind the incident and interference light pages (chart and list).
    /// </summary>
    public class LightLevelTests
    {
        /// <summary>
        /// Each beam's level reaches the data the pages draw, averaged over the last two readings,
        /// also when each reading arrives in a new data object (as each device answer does).
        /// </summary>
        [Fact]
        public void IncidentLevelsOfEachBeamAreAveragedOverTheLastTwoReadings()
        {
            new CIncidentLightLv().ClearAverage();
            int[] first = { 100, 2000, 40, 0 }, second = { 300, 1000, 60, 8 }, third = { 500, 0, 80, 4 };
            int[] levels = null;
            foreach (int[] reading in new[] { first, second, third })
            {
                CIncidentLightLv data = new CIncidentLightLv();
                for (int beam = 0; beam < reading.Length; beam++)
                {
                    data.SetIncidentLightLvAve(reading[beam], beam);
                }
                data.SetIncidentLightLv(reading);
                levels = data.GetIncidentLightLv();
                if (reading == second)
                {
                    Assert.Equal(new[] { 200, 1500, 50, 4 }, levels.Take(4).ToArray());
                }
            }
            // The oldest reading drops out.
            Assert.Equal(new[] { 400, 500, 70, 6 }, levels.Take(4).ToArray());
            Assert.Equal(0, levels[4]);
        }

        /// <summary>
        /// The interference page's data follows the same rule, and clearing starts the average anew.
        /// </summary>
        [Fact]
        public void InterferenceLevelsAreAveragedAndClearedPerBeam()
        {
            CInterferenceLightLv data = new CInterferenceLightLv();
            data.ClearAverage();
            data.SetInterferenceLightLvAve(900, 0);
            data.SetInterferenceLightLvAve(30, 7);
            data.SetInterferenceLightLv(null);
            data.SetInterferenceLightLvAve(100, 0);
            data.SetInterferenceLightLvAve(10, 7);
            Assert.Equal(500, data.GetInterferenceLightLv()[0]);
            Assert.Equal(20, data.GetInterferenceLightLv()[7]);

            data.ClearAverage();
            Assert.Equal(0, data.GetInterferenceLightLv()[0]);
            data.SetInterferenceLightLvAve(100, 0);
            Assert.Equal(50, data.GetInterferenceLightLv()[0]);
        }

        /// <summary>
        /// The chart pages' axis choices: beams or length, level or percent, each with its label.
        /// </summary>
        [Fact]
        public void ChartAxisChoicesOfferBeamsOrLengthAndLevelOrPercent()
        {
            Assert.Equal(new[] { EGraphViewType.WIDTH_BEAM, EGraphViewType.WIDTH_LENGTH },
                         CGraphViewTypeInfo.Create().Select(i => i.DeGraphViewType).ToArray());
            Assert.Equal(new[] { EGraphYAxisType.YAXIS_LEVEL, EGraphYAxisType.YAXIS_PERCENT },
                         CGraphYAxisTypeInfo.Create().Select(i => i.DeGraphYAxisType).ToArray());
            Assert.All(CGraphViewTypeInfo.Create(), i => Assert.False(string.IsNullOrEmpty(i.DstrViewName)));
            Assert.All(CGraphYAxisTypeInfo.Create(), i => Assert.False(string.IsNullOrEmpty(i.DstrViewName)));
        }
    }
}
