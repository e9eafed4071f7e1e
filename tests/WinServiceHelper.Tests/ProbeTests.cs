using Xunit;
public class ProbeTests { [Fact] public void Runs() { Assert.True(System.Type.GetType("Mono.Runtime") != null); } }
