/*
 * Purchase record with seat count, payment id and an optional expiry. The constructor assigns a
 * new TransactionID, and UserID is nullable, so a transaction can exist without a linked user.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ZenroZa.Shared.Model
{
    public class Transaction
    {
        public Transaction()
        {
            this.TransactionID = Guid.NewGuid();
        }

        public DateTime DatePurchasedUtc { get; set; }

        //YYYY-MM-DD
        public DateTime? ExpiryDateUtc { get; set; }

        public int NumberOfSeats { get; set; }

        public string PaymentId { get; set; }

        [Key]
        public Guid TransactionID { get; set; }

        public virtual User User { get; set; }

        public Guid? UserID { get; set; }
    }
}
