/*
 * Packs sixteen block flags into a string of the form "3,first.second". Each half is a byte value
 * built from eight flags, with block1 and block9 weighted 128 down to block8 and block16 weighted
 * 1. The constructor only stores the flags in public fields. G2V2BlockPermalock recomputes the
 * string from those fields on every call, so flags changed after construction show up in the
 * result.
 */
namespace RFIDReaderAPI.Models
{
    public class G2V2BlockPermalockModel
    {
        public bool _block1;
        public bool _block2;
        public bool _block3;
        public bool _block4;
        public bool _block5;
        public bool _block6;
        public bool _block7;
        public bool _block8;
        public bool _block9;
        public bool _block10;
        public bool _block11;
        public bool _block12;
        public bool _block13;
        public bool _block14;
        public bool _block15;
        public bool _block16;

        public G2V2BlockPermalockModel(bool block1, bool block2, bool block3, bool block4, bool block5, bool block6, bool block7, bool block8
            , bool block9, bool block10, bool block11, bool block12, bool block13, bool block14, bool block15, bool block16)
        {
            _block1 = block1;
            _block2 = block2;
            _block3 = block3;
            _block4 = block4;
            _block5 = block5;
            _block6 = block6;
            _block7 = block7;
            _block8 = block8;
            _block9 = block9;
            _block10 = block10;
            _block11 = block11;
            _block12 = block12;
            _block13 = block13;
            _block14 = block14;
            _block15 = block15;
            _block16 = block16;
        }
        public string G2V2BlockPermalock()
        {
            string result = "";
            int FirstValue = 0, SecondValue = 0;
            // Each true flag adds its bit weight through a string and int.Parse, so FirstValue
            // ends in the range 0–255. For example, if block1 and block8 are true and the rest of
            // this half false, the sum is 128+1=129.
            string segmentFirst = _block1 ? "128" : "0";
            FirstValue += int.Parse(segmentFirst);
            string segmentSecond = _block2 ? "64" : "0";
            FirstValue += int.Parse(segmentSecond);
            string segmentThree = _block3 ? "32" : "0";
            FirstValue += int.Parse(segmentThree);
            string segmentFour = _block4 ? "16" : "0";
            FirstValue += int.Parse(segmentFour);
            string segmentFive = _block5 ? "8" : "0";
            FirstValue += int.Parse(segmentFive);
            string segmentSix = _block6 ? "4" : "0";
            FirstValue += int.Parse(segmentSix);
            string segmentSeven = _block7 ? "2" : "0";
            FirstValue += int.Parse(segmentSeven);
            string segmentEight = _block8 ? "1" : "0";
            FirstValue += int.Parse(segmentEight);

            // The second half uses the same weights for blocks 9–16, so block9 is the high bit
            // (128) and block16 the low bit (1) of SecondValue.
            string segmentNinth = _block9 ? "128" : "0";
            SecondValue += int.Parse(segmentNinth);
            string segmentTenth = _block10 ? "64" : "0";
            SecondValue += int.Parse(segmentTenth);
            string segmentElevent = _block11 ? "32" : "0";
            SecondValue += int.Parse(segmentElevent);
            string segmentTwelve = _block12 ? "16" : "0";
            SecondValue += int.Parse(segmentTwelve);
            string segmentThirteen = _block13 ? "8" : "0";
            SecondValue += int.Parse(segmentThirteen);
            string segmentFourteen = _block14 ? "4" : "0";
            SecondValue += int.Parse(segmentFourteen);
            string segmentFifteen = _block15 ? "2" : "0";
            SecondValue += int.Parse(segmentFifteen);
            string segmentSixteen = _block16 ? "1" : "0";
            SecondValue += int.Parse(segmentSixteen);
            // The halves are joined as decimal numbers, not hex. If only block1 and block16 are
            // true, this gives "128.1". If every flag is false, it gives "0.0".
            result = FirstValue + "." + SecondValue;
            // The "3," prefix is fixed and does not depend on any flag. The full example result is
            // "3,128.1".
            result = "3," + result;
            return result;
        }
    }
}
