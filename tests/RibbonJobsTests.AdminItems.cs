// The strategy finder's item of 033's ribbon (job 31), from the window the program's start opens.
using Xunit;

namespace Tests.RibbonProgram
{
    public partial class RibbonJobsTests
    {
        [Fact]
        public void Job31_StrategyFinderItem_StaysHiddenToAUserWhoIsNoAdmin()
        {
            JobResult result = fixture.Run(nameof(OpenStrategyFinder));
            Assert.Null(result.Failure);
            Assert.Equal("False", result["admin"]);
            Assert.Equal("False", result["clicked"]);
            Assert.DoesNotContain(result.Windows, d => d.StartsWith("FormSimpleTemplateSelection|"));
        }

        // The first tab's btnNews (InitializeRibbon4) runs OnNewsSelected, which shows the finder's template selection;
        // the item is shown to admins only, and the user the start signs in is none.
        private static void OpenStrategyFinder(RibbonJob job)
        {
            job.Fact("admin", calneVo.UserInfo.Admin);
            job.Fact("clicked", job.Click(job.Item(job.Get("AccountFields.Tab"), "OnNewsSelected")));
        }
    }
}
