using System.Collections.Generic;
using System.Data;

namespace BookStock.Sync
{
    /// <summary>
    /// Maps ProdID to its warning text, so each product has at most one entry. Every read and write
    /// goes through syncRoot.
    /// </summary>
    class StockWarningCache
    {
        /// <summary>
        /// 상품 테이블의 재고와 상한/하한 설정을 기반으로 재고 경고 목록을 재구성합니다.
        /// </summary>
        public void Reload()
        {
            // The lock is held for the whole rebuild, so GetKeys and GetValues never see a
            // half-built list. Reload does not touch the screen flags or the timer.
            lock (syncRoot)
            {
                // 1. 재구성 전, 기존 경고 목록을 완전히 비웁니다.
                warnings.Clear();

                // 2. 상품 테이블 준비 여부 확인
                if (!DatabaseUpdater.DatabaseMigrator.BookFile.IsStockWarningEnabled())
                {
                    // The list was already cleared, so it stays empty when the table is not ready.
                    return;
                }
                // 3. 테이블의 모든 행을 순회하며 재고가 상한을 넘거나 하한에 못 미치는 상품을 찾습니다.
                foreach (DataRow dr in DatabaseUpdater.DatabaseMigrator.Stores.GetPageTable().Rows)
                {
                    string prodID = dr["ProdID"].ToString();
                    string prodName = dr["ProdName"].ToString();
                    string prodPageNo = dr["ProdPageNo"].ToString();
                    string prodPosition = dr["ProdPosition"].ToString();
                    decimal prodStock = decimal.Parse(dr["ProdStock"].ToString());

                    // 상한 설정이 비어 있으면 사용하지 않는 것으로 봅니다.
                    bool useMaxStock = false;
                    // A DBNull column gives an empty string from ToString, so a null setting also
                    // counts as unused.
                    if (dr["UseMaxStock"].ToString().Length > 0)
                    {
                        useMaxStock = bool.Parse(dr["UseMaxStock"].ToString());
                    }
                    if (useMaxStock)
                    {
                        decimal maxStock = decimal.Parse(dr["MaxStock"].ToString());
                        // The text uses the raw column strings, e.g. stock 12 and max 10 give
                        // "[Name-3-A2] 12 > 10".
                        if (prodStock > maxStock)
                        {
                            // 경고 목록에 추가
                            warnings[prodID] = "[" + prodName + "-" + prodPageNo + "-" + prodPosition + "] " + dr["ProdStock"].ToString() + " > " + dr["MaxStock"].ToString();
                            // An over-maximum product skips the minimum check, so one product
                            // never gets two messages.
                            continue;
                        }
                    }

                    // 하한 설정이 비어 있으면 사용하지 않는 것으로 봅니다.
                    bool useMinStock = false;
                    if (dr["UseMinStock"].ToString().Length > 0)
                    {
                        useMinStock = bool.Parse(dr["UseMinStock"].ToString());
                    }
                    if (useMinStock)
                    {
                        decimal minStock = decimal.Parse(dr["MinStock"].ToString());
                        if (prodStock < minStock)
                        {
                            // 경고 목록에 추가
                            warnings[prodID] = "[" + prodName + "-" + prodPageNo + "-" + prodPosition + "] " + dr["ProdStock"].ToString() + " < " + dr["MinStock"].ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 경고 목록에 있는 상품 ID 목록을 반환합니다.
        /// </summary>
        public List<string> GetKeys()
        {
            // Lock을 사용하여 스레드 안전하게 목록의 복사본을 반환
            lock (syncRoot)
            {
                // The copy lets callers iterate without holding the lock. Keys and values taken in
                // separate calls may come from different states.
                return new List<string>(warnings.Keys);
            }
        }

        /// <summary>
        /// 입력된 상품 ID를 단일로 갱신하여 경고 목록에 추가/제거합니다.
        /// </summary>
        /// <param name="prodID">갱신할 상품의 ID</param>
        public void UpdateEntry(string prodID)
        {
            lock (syncRoot)
            {
                // 1. 상품 테이블 준비 여부 확인
                if (!DatabaseUpdater.DatabaseMigrator.BookFile.IsStockWarningEnabled())
                {
                    return;
                }

                // 2. 해당 상품 정보 찾기
                DataRow drToUpdate = DatabaseUpdater.DatabaseMigrator.Stores.GetPageRow(prodID);

                string updateProdID = drToUpdate["ProdID"].ToString();
                string prodName = drToUpdate["ProdName"].ToString();
                string prodPageNo = drToUpdate["ProdPageNo"].ToString();
                string prodPosition = drToUpdate["ProdPosition"].ToString();
                decimal prodStock = decimal.Parse(drToUpdate["ProdStock"].ToString());
                // This must be read before the checks below write to the list, because it holds
                // the state before this update.
                bool ret = warnings.ContainsKey(updateProdID);

                // 3. 경고 상태 확인
                bool isWarning = false;
                if (drToUpdate["UseMaxStock"].ToString().Length > 0 && bool.Parse(drToUpdate["UseMaxStock"].ToString()))
                {
                    decimal maxStock = decimal.Parse(drToUpdate["MaxStock"].ToString());
                    if (prodStock > maxStock)
                    {
                        warnings[updateProdID] = "[" + prodName + "-" + prodPageNo + "-" + prodPosition + "] " + drToUpdate["ProdStock"].ToString() + " > " + drToUpdate["MaxStock"].ToString();
                        isWarning = true;
                    }
                }
                // This check runs after the maximum check, so when both apply, the minimum text is
                // the one kept.
                if (drToUpdate["UseMinStock"].ToString().Length > 0 && bool.Parse(drToUpdate["UseMinStock"].ToString()))
                {
                    decimal minStock = decimal.Parse(drToUpdate["MinStock"].ToString());
                    if (prodStock < minStock)
                    {
                        warnings[updateProdID] = "[" + prodName + "-" + prodPageNo + "-" + prodPosition + "] " + drToUpdate["ProdStock"].ToString() + " < " + drToUpdate["MinStock"].ToString();
                        isWarning = true;
                    }
                }

                // 4. 목록 변화에 따라 화면의 경고 플래그 갱신
                if (ret)
                {
                    // A product that is still warning only has its text refreshed. Its flag is
                    // left as it is.
                    if (!isWarning)
                    {
                        // 정상 상태: 목록에서 제거
                        warnings.Remove(updateProdID);
                        ((IxneRen.FormBookStockAll)MdiWorkspace.WorkspaceLauncher.StockBookForm).ClearStockWarningFlag(updateProdID);
                    }
                }
                else if (isWarning)
                {
                    // The entry was already added above, so only the screen flag is set here.
                    ((IxneRen.FormBookStockAll)MdiWorkspace.WorkspaceLauncher.StockBookForm).SetStockWarningFlag(updateProdID);
                }

                // 5. 상태가 바뀐 경우 타이머를 트리거합니다.
                if (ret != isWarning)
                {
                    // This runs only when a product is added or removed. A changed message alone
                    // does not trigger the timer.
                    ((IxneRen.FormContainer)MdiWorkspace.WorkspaceLauncher.MdiParentForm).TrigTimer();
                }
            }
        }
        /// <summary>
        /// 경고 목록의 문구 목록을 반환합니다.
        /// </summary>
        public List<string> GetValues()
        {
            // Lock을 사용하여 스레드 안전하게 목록의 복사본을 반환
            lock (syncRoot)
            {
                return new List<string>(warnings.Values);
            }
        }
        /// <summary>
        /// 경고 목록을 비웁니다.
        /// </summary>
        public void Clear()
        {
            lock (syncRoot)
            {
                warnings.Clear();
            }
        }
        /// <summary>
        /// 경고 목록과 잠금 객체를 초기화합니다.
        /// </summary>
        public StockWarningCache()
        {
            warnings = new Dictionary<string, string>();
            syncRoot = new object();
        }


        private Dictionary<string, string> warnings;

        private object syncRoot;
    }
}
