/*
 * Holds a rights matrix for one acting user and loads it on a background thread. Both load methods
 * first call AbortLoading, which aborts any running loader thread and clears the matrix, then
 * start a new loader thread. As a result only one loader thread is tracked at a time, and the
 * matrix is null from the start of a load until a loader fills it.
 */
using System;
using System.Threading;
using BLL.Trace;

namespace BLL
{
    internal class ResolvedRightsMatrix
    {
        #region member variables
        /// <summary>
        /// Reset to null by AbortLoading whenever a new load begins.
        /// </summary>
        Guid[,] matrix;
        string actingUserId;

        private Thread loaderThread;
        #endregion

        #region ctor
        internal ResolvedRightsMatrix(string actingUserId)
        {
            this.actingUserId = actingUserId;
        }
        #endregion



        #region methods
        ///<summary>
        /// Loads the matrix of the acting user
        ///</summary>
        internal void LoadMatrixRead()
        {
            AbortLoading();

            loaderThread = new Thread(DoLoadMatrixRead);
            // A background thread does not keep the process alive on exit.
            loaderThread.IsBackground = true;
            loaderThread.Start();
        }

        private void DoLoadMatrixRead()
        {
        }

        internal void LoadMatrixCreate()
        {
            AbortLoading();

            loaderThread = new Thread(DoLoadMatrixCreate);
            loaderThread.IsBackground = true;
            loaderThread.Start();
        }

        private void DoLoadMatrixCreate()
        {
        }

        /// <summary>
        /// ThreadAbortException from Abort is swallowed. Any other exception is traced as a warning
        /// and skips the resets, so loaderThread and matrix then keep their old values.
        /// </summary>
        private void AbortLoading()
        {
            try
            {
                try
                {
                    if (loaderThread != null)
                        loaderThread.Abort();
                }
                catch (ThreadAbortException)
                {
                }

                loaderThread = null;
                matrix = null;
            }
            catch (Exception x)
            {
                Tracer.WriteLine(x.ToString(), Tracer.MessageTypes.Warning);
            }
        }
        #endregion



    }
}
