/*
 * Hands out one lazily created T per thread. ThreadSafeObjectProvider keeps its value in a
 * thread-static field, so each thread reading GetInstance gets its own T, built by T's
 * parameterless constructor on that thread's first read.
 */
namespace Anwendung.My
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule()]
    [Microsoft.VisualBasic.HideModuleName()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    internal sealed class MyProject
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T>
            where T : new()
        {
            /// <summary>
            /// Each thread gets its own copy of this static field, and that copy is shared by all
            /// providers of the same T on that thread.
            /// </summary>
            [global::System.ThreadStatic()]
            private static T m_ThreadStaticValue;

            internal T GetInstance
            {
                [global::System.Diagnostics.DebuggerHidden()]
                get
                {
                    // For a value type T this null check is never true, so the default value comes
                    // back unchanged.
                    if (m_ThreadStaticValue == null)
                        m_ThreadStaticValue = new T();
                    return m_ThreadStaticValue;
                }
            }

            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider()
            {
            }
        }
    }
}
