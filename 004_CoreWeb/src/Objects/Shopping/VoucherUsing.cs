/*
 * Applies a gift voucher to an order total: the amount taken is the smaller of the total and the
 * voucher's balance, and Save deducts it from the voucher at most once.
 */
using Core.DBO.Entity.GiftVouchers;

using Core.Web.Constants.UI;

using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;

namespace Core.Web.Objects.Shopping
{
    public class VoucherUsing
    {
        private GiftVoucherInstance voucher;
        private decimal amount;
        private bool saved;

        public GiftVoucherInstance Voucher
        {
            get
            {
                return voucher;
            }
        }

        public decimal Amount
        {
            get
            {
                return amount;
            }
        }

        public bool Saved
        {
            get
            {
                return saved;
            }
        }

        public VoucherUsing(GiftVoucherInstance voucher, decimal total)
        {
            this.voucher = voucher;
            // For example, a balance of 30 against a total of 50 uses 30, and against a total of
            // 20 uses 20.
            if (total > voucher.Balance)
            {
                amount = voucher.Balance;
            }
            else
            {
                amount = total;
            }
        }

        public CommandResultInfo Save()
        {
            CommandResultInfo commandResult = new CommandResultInfo(CommandResults.Success, Config<Messages>.Current.GiftVoucherSavedSuccess);
            // Once saved, further calls deduct nothing and return the success message again.
            if (!saved)
            {
                voucher.Balance -= amount;
                CommandResultInfo saveResult = voucher.Save();
                if (!saveResult.IsSuccess)
                {
                    // Puts the balance back to its value before the attempt; saved stays false, so
                    // a later Save tries again.
                    voucher.Balance += amount;
                    Logger.Log(log4net.Core.Level.Error, saveResult.Description);
                    commandResult = new CommandResultInfo(CommandResults.Error, Config<Messages>.Current.OneOrMoreErrors);
                }
                else
                {
                    saved = true;
                }
            }
            return commandResult;
        }
    }
}
