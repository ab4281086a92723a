/*
 * Declares the ordered step identifiers for the deck manager tutorials. eNONE is 0, followed by
 * the steps of three deck edit tutorials and then one composition tutorial, in declaration order.
 * Each group closes with its own END step, and eNUM gives the count.
 */
namespace nsCommon
{
    public partial class DeckManagerDisp2dMain
    {
        /// <summary>
        /// The values are implicit and sequential, so inserting or reordering a name shifts every
        /// later value. eEDIT3_A6 is declared before eEDIT3_A5 and therefore has the smaller value.
        /// </summary>
        enum eTutoStep
        {
            eNONE = 0,

            eEDIT1_A1,
            eEDIT1_B1,
            eEDIT1_B2,
            eEDIT1_B3,
            eEDIT1_C1,
            eEDIT1_D1,
            eEDIT1_D2,
            eEDIT1_END,

            eEDIT2_A1,
            eEDIT2_A2,
            eEDIT2_A3,
            eEDIT2_A4,
            eEDIT2_B1,
            eEDIT2_B1B,
            eEDIT2_B2,
            eEDIT2_B3,
            eEDIT2_C1,
            eEDIT2_C2,
            eEDIT2_C3,
            eEDIT2_END,

            eEDIT3_A1,
            eEDIT3_A3,
            eEDIT3_A4,
            eEDIT3_A6,
            eEDIT3_A5,
            eEDIT3_A7,
            eEDIT3_C1,
            eEDIT3_C2,
            eEDIT3_B1,
            eEDIT3_B2,
            eEDIT3_B3,
            eEDIT3_D1,
            eEDIT3_D2,
            eEDIT3_D3,
            eEDIT3_D4,
            eEDIT3_D5,
            eEDIT3_D6,
            eEDIT3_D7,
            eEDIT3_E1,
            eEDIT3_END,

            eCOMPO1_A1,
            eCOMPO1_A1B,
            eCOMPO1_B1,
            eCOMPO1_B2,
            eCOMPO1_B3,
            eCOMPO1_C1,
            eCOMPO1_C2,
            eCOMPO1_C3,
            eCOMPO1_C3B,
            eCOMPO1_C4,
            eCOMPO1_C5,
            eCOMPO1_C6,
            eCOMPO1_C8,
            eCOMPO1_D1,
            eCOMPO1_D1B,
            eCOMPO1_D2,
            eCOMPO1_E1,
            eCOMPO1_F1,
            eCOMPO1_H1,
            eCOMPO1_END,

            eNUM,
        }
    }
}
