/*
 * Abstract base for analysis functions: subclasses supply Calc, a name and a description, and
 * reach their back tester only through a weak reference.
 */
using Microsoft.VisualBasic;
using System;
using fenviLin.Func;

namespace fenviLin
{
    public abstract partial class AnalisysFunctionBase
    {
        private WeakReference backTesterReference;

        protected AnalisysFunctionBase(BackTester BackTester)
        {
            // A weak reference does not keep the back tester alive on its own account.
            this.backTesterReference = new WeakReference(BackTester);
        }

        public abstract object Calc();

        public abstract string FunctionName { get; }
        public abstract string Description { get; }

        protected object BackTester
        {
            get
            {
                // Yields null once the back tester has been collected, and callers must cast the
                // object result.
                return this.backTesterReference.Target;
            }
        }
    }
}
