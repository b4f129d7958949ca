/*
 * Input value holders for the formulas. ValueMb carries a set flag and a variable id, DecimalMb a
 * nullable decimal rounded to three places, IntMb an integer that always counts as set, and
 * WinkelMb an angle whose unit drives its conversion to radians. AbsValue, CValue and Radians read
 * the stored number regardless of the set flag, while Value returns null until IsSet is true.
 */
using System;

using LanbeVio.DataTypes.Ifc;
using LanbeVio.Logics;


namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class ValueMb
    {
        public string VariableId;
        private bool _isSet;

        protected ValueMb()
        {
            _isSet = false;
            VariableId = "";
        }
        protected ValueMb(ValueMb mb)
        {
            _isSet = mb._isSet;
            VariableId = mb.VariableId;
        }
        public virtual bool IsSet
        {
            get { return _isSet; }
            set { _isSet = value; }
        }
        /// <summary>
        /// Compares only the set flag and the variable id, not the stored numbers.
        /// </summary>
        public bool IsEqual(ValueMb vm)
        {
            return IsSet == vm.IsSet && VariableId == vm.VariableId;
        }
    }

    [Serializable]
    public class CharMb
    {
        public char Value { get; set; }

        public CharMb()
        {
            Value = '\0';
        }
        public CharMb(CharMb cm)
        {
            Value = cm.Value;
        }
        public override string ToString()
        {
            return Value.ToString();
        }
    }

    [Serializable]
    public class DecimalMb : ValueMb
    {
        private decimal? _value;
        public DecimalMb()
        {
            _value = null;
        }
        public DecimalMb(DecimalMb dm) : base(dm)
        {
            _value = dm._value;
        }
        /// <summary>
        /// Magnitude of the stored number, 0 when none, without looking at IsSet.
        /// </summary>
        public decimal AbsValue
        {
            get
            {
                if (_value.HasValue)
                {
                    return System.Math.Abs(_value.Value);
                }
                return decimal.Zero;
            }
        }
        public decimal? Value
        {
            get
            {
                if (!IsSet)
                {
                    return null;
                }
                return _value;
            }
            // Rounds to three decimals with Math.Round's default to-even rule, so 1.2345 is stored
            // as 1.234; IsSet is left unchanged here.
            set
            {
                if (value != null)
                {
                        _value = System.Math.Round((decimal)value, 3);
                }
                else
                {
                        _value = null;
                }
            }
        }
        /// <summary>
        /// Signed stored value or 0, also without checking IsSet.
        /// </summary>
        public decimal CValue { get { return _value ?? 0; } }

      public override string ToString()
      {
         return $"{Value}" ?? "";
      }

    }

    [Serializable]
    public class IntMb : ValueMb
    {
        private int? _value;
        public IntMb()
        {
            // Starts at 0 rather than null.
            _value = 0;
        }
        public IntMb(IntMb n) : base(n)
        {
            _value = n._value;
        }
        public int AbsValue
        {
            get
            {
                if (_value.HasValue)
                {
                    return (int)System.Math.Abs((decimal)_value.Value);
                }
                return 0;
            }
        }
        public int? Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        /// <summary>
        /// Always reports set and ignores assignments.
        /// </summary>
        public override bool IsSet { get => true; set { } }
        public int CValue { get { return _value ?? 0; } }

        public override string ToString()
      {
         return $"{Value}" ?? "";
      }

    }

    [Serializable]
    public class WinkelMb : DecimalMb
    {
        public enum WinkelEinheit
        {
            Altgrad,
            Neugrad,
            None,
        }

        /// <summary>
        /// Defaults to Altgrad, the first enum member.
        /// </summary>
        public WinkelEinheit Einheit;

        /// <summary>
        /// 90 in Altgrad and 100 in Neugrad both give 1.570796327; None takes the number as radians
        /// already; the signed CValue is used.
        /// </summary>
        public decimal Radians
        {
            get
            {
                if (Einheit == WinkelEinheit.Altgrad)
                {
                    return CValue * FormulaVariable.A2063PI / 180;
                }
                if (Einheit == WinkelEinheit.Neugrad)
                {
                    return CValue * FormulaVariable.A2063PI / 200;
                }
                return CValue;
            }
        }

        public WinkelMb() 
        {
        }

        public WinkelMb(WinkelMb wmb)
            : base(wmb)
        {
            Einheit = wmb.Einheit;
        }

        /// <summary>
        /// Builds an angle from a plain decimal, copying its value, flag and id, with the given
        /// unit.
        /// </summary>
        public WinkelMb(DecimalMb dmb, WinkelEinheit we)
            : base(dmb)
        {
            Einheit = we;
        }

        /// <summary>
        /// Empty when Value is null, which includes an unset value; the None unit adds no suffix.
        /// </summary>
        public override string ToString()
        {
            string erg = "";
            decimal? k = Value;
            if (k != null)
            {
                erg = k.ToString();
            }
            if (!string.IsNullOrEmpty(erg))
            {
                switch (Einheit)
                {
                    case WinkelEinheit.Neugrad:
                        erg += "ng";
                        break;
                    case WinkelEinheit.Altgrad:
                        erg += "°";
                        break;
                }
                return erg;
            }
            return "";
        }
    }
}
