using System;
using valviRel.Model;
using Xunit;

namespace valviRel.Tests.Main
{
    /// <summary>
    /// The recovery (valviRel MainWindowViewModel.OnRecoveryAction) shows MainModel.RecoveryStateText of each step it reaches;
    /// a key missing from ResStrings comes back marked "!KEY!".
    /// </summary>
    public class RecoveryStateTextTests
    {
        [Fact]
        public void EachRecoveryStateHasItsText()
        {
            var model = new MainModel(null);
            foreach (MainModel.Recovery_States state in Enum.GetValues(typeof(MainModel.Recovery_States)))
                Assert.False(model.RecoveryStateText(state).StartsWith("!"), state.ToString());
        }
    }
}
