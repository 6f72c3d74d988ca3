using Xunit;

namespace Beaver.Tests
{
	public class StartTests
	{
		[Fact]
		public void TheGameBootsToTheIntroAndATapOpensTheLevelMenu()
		{
			using(HostRun oHost = new HostRun())
			{
				string sOutput = oHost.Run("wait 1;tap 240 160;show");
				Assert.StartsWith("[level] 0 Intro", sOutput);
				Assert.Contains("[level] 1 LevelMenu", sOutput);
				Assert.Contains("level 1 LevelMenu", sOutput);
			}
		}
	}
}
