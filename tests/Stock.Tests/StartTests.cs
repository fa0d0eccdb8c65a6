/*
 * Checks that the 银行管理 menu button pushes BankManagerView bound to a BankManagerViewModel. Its
 * title, its title view (the page's TopTitleBtnView element) and its bank collection must already
 * be set.
 */
using Xunit;

namespace Stock.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void Menu_opens_the_bank_manager_page_with_its_view_model_initialised()
        {
            OpenMenu("银行管理");

            var page = Assert.IsType<BankManagerView>(Top);
            var viewModel = Assert.IsType<BankManagerViewModel>(page.BindingContext);
            Assert.Equal("银行管理", viewModel.Title);
            Assert.Same(page.FindByName("TopTitleBtnView"), viewModel.TitleView);
            Assert.NotNull(viewModel.FinanceZiChans);
        }
    }
}
