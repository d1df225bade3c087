using Xunit;
public class Smoke { [Fact] public void Runs() { Program.Start(); Assert.NotNull(GameManager.Instance); } }
