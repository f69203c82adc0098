/*
 * Checks that RetrieveCommand can run only while Locator holds text, and is disabled again once it
 * is cleared to an empty string.
 */
using JalvoVik.ViewModels;
using Xunit;

namespace JalvoVik.Tests
{
    public class RetrievePNRViewModelTests
    {
        [Fact]
        public void RetrieveIsEnabledOnlyOnceABookingCodeIsTyped()
        {
            RetrievePNRViewModel viewModel = new RetrievePNRViewModel();
            Assert.False(viewModel.RetrieveCommand.CanExecute(null));

            viewModel.Locator = "KX7PQA";
            Assert.True(viewModel.RetrieveCommand.CanExecute(null));

            viewModel.Locator = "";
            Assert.False(viewModel.RetrieveCommand.CanExecute(null));
        }
    }
}
