using System;
using System.Collections.Generic;
using System.Linq;
using Common.Base.Dependencies.SQL;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Cemento.Entities;
using SQLite;

namespace Infraestructure.Cemento.Repositories.Data
{
    /// <summary>
    /// Repository for the Account table; every query runs inside Locker so calls from several
    /// threads do not share the connection at once.
    /// </summary>
    public class AccountRepository : BaseCRUDRepository<AccountEntity>, IAccountRepository
    {
        public AccountRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection)
        {
        }

        #region Consultas publicas

        /// <summary>
        /// Funcion que obtiene las cuentas por codigo
        /// </summary>
        /// <returns>AccountEntity</returns>
        public AccountEntity GetAccountByCode(string codigo)
        {
            return GetByCode(codigo);
        }

        /// <summary>
        /// Funcion que obtiene las cuentas padre por codigo
        /// </summary>
        /// <returns>AccountEntity</returns>
        public AccountEntity GetAccountParentByCode(string codigo)
        {
            return GetParentByCode(codigo);
        }

        /// <summary>
        /// Funcion que obtiene las cuentas sincronizadas menor  a la fecha dada
        /// </summary>
        /// <returns>AccountEntity</returns>
        public List<AccountEntity> GetLowerDateSync(DateTime syncDate)
        {
            List<AccountEntity> entity = null;

            lock (Locker)
                entity = Table.Where(pp => pp.LastSync < syncDate).ToList();

            return entity;
        }

        /// <summary>
        /// Funcion que obtiene las cuentas por numero Nit
        /// </summary>
        /// <returns>List<AccountEntity></returns>
        public List<AccountEntity> GetAllByNit(string nit)
        {
            // The NIT is compared upper-cased on both sides, so "abc123" matches a stored
            // "ABC123"; a null nit throws here.
            var nitStr = nit.ToUpper();
            var entity = new List<AccountEntity>();

            lock (Locker)
                entity = Table.Where(pp => pp.NIT.ToUpper() == nitStr).ToList();

            return entity;
        }

        /// <summary>
        /// Funcion para borrar los datos por long sync date
        /// </summary>
        public void DeleteAccounts(long longLastSync)
        {
            lock (Locker)
            {
                // LongLastSync is the numeric form of the sync time; every account synced before
                // the given value is removed in one statement.
                var txtSql = "DELETE FROM Account WHERE  LongLastSync < ?";
                DataContext.Execute(txtSql, longLastSync);
            }
        }

        /// <summary>
        /// Metodo para eliminar varios registros
        /// </summary>
        /// <param name="entities">Entities a eliminar</param>
        public void Delete(IList<AccountEntity> entities)
        {
            lock (Locker)
            {
                // Each entity is deleted by its primary key in turn, while holding the lock, so no
                // other repository call interleaves.
                foreach (var entity in entities)
                    DataContext.Delete(entity);
            }
        }

        /// <summary>
        /// Obtiene el total de los clientes que coinciden con el critero de busqueda
        /// </summary>
        /// <param name="term">Critero de busqueda</param>
        /// <param name="showAdresses">citerio de busqueda de direcciones</param>
        /// <returns>int Total de coincidencias</returns>
        public int GetTotal(string term, bool showAdresses, bool searchingFavorites = false, bool isLetter = false)
        {
            var result = 0;

            lock (Locker)
            {
                string txtSql = "";
                string filtroFavorites = string.Empty;

                // This loads the whole table and drops the result; the count below does not use
                // it.
                Table.ToList();

                // ZCDE rows are included only when addresses are shown; ZCTE and ZCEM are always
                // included. The OR list is wrapped in parentheses in the query so later ANDs apply
                // to all of it.
                string filtroAdresses = showAdresses ?
                    $@"UPPER(SearchType) = 'ZCTE' OR UPPER(SearchType) = 'ZCEM' OR UPPER(SearchType) = 'ZCDE'" :
                    $@"UPPER(SearchType) = 'ZCTE' OR UPPER(SearchType) = 'ZCEM'";
                
                if (searchingFavorites)
                {
                    // The threshold is concatenated into the SQL, so only accounts with more
                    // orders than NUM_FAVORITES_CRITERIA count as favourites.
                    filtroFavorites = " AND NumberOfOrders > " + Constants.Base.GlobalConfig.NUM_FAVORITES_CRITERIA;
                }
                
                if (string.IsNullOrEmpty(term))
                {
                    txtSql = string.Format("SELECT COUNT(*) FROM Account WHERE ({0}) {1}", filtroAdresses,
                            filtroFavorites);
                }
                else
                {
                    txtSql = string.Format(@"SELECT COUNT(*) FROM Account WHERE ({0}) AND (Name LIKE ?  OR Client LIKE ? OR NIT LIKE ?) {1}", filtroAdresses, filtroFavorites);
                }

                // By default the term matches anywhere ("%ab%"); with isLetter it must start the
                // value ("ab%").
                var terminoCompleto = string.Format("%{0}%", term);
                if (isLetter)
                {
                    terminoCompleto = string.Format("{0}%", term);
                }

                // Three arguments are always passed; when there is no term the query has no
                // placeholders, so they are not used.
                result = DataContext.ExecuteScalar<int>(txtSql, terminoCompleto, terminoCompleto, terminoCompleto);
            }

            return result;
        }

        /// <summary>
        /// Obtiene un solo registro de cliente que satisface los criterios de busqueda
        /// </summary>
        /// <param name="term">Critero de busqueda</param>
        /// <param name="index">Indice de la posicion</param>
        /// <param name="showAdresses">citerio de busqueda de direcciones</param>
        /// <param name="searchingFavorites">Si obtiene solo clientes favoritos </param>
        /// <param name="isLetter">Busca solo con inicio de letra la denominacion</param>
        /// <returns>Obtencion de un cliente por indice seleccionado</returns>
        public AccountEntity GetByPositionParent(string term, int index, bool showAdresses, bool searchingFavorites = false, bool isLetter = false)
        {
            AccountEntity clientsEntity = null;

            lock (Locker)
            {
                string txtSql = string.Empty;
                // The sort must match the one used by the list view so that index N here is the
                // Nth row counted by GetTotal.
                string sortBy = "ParentCode, Name";
                string filtroFavorites = string.Empty;
                string filtroAdresses = showAdresses ?
                    $@"UPPER(SearchType) = 'ZCTE' OR UPPER(SearchType) = 'ZCEM' OR UPPER(SearchType) = 'ZCDE'" :
                    $@"UPPER(SearchType) = 'ZCTE' OR UPPER(SearchType) = 'ZCEM'";

                if (searchingFavorites)
                {
                    // Favourites keep ParentCode first so sub-accounts stay grouped, then most
                    // ordered first.
                    sortBy = "ParentCode, NumberOfOrders DESC";
                    filtroFavorites = " AND NumberOfOrders > " + Constants.Base.GlobalConfig.NUM_FAVORITES_CRITERIA;
                }
                
                if (string.IsNullOrEmpty(term))
                {
                    // LIMIT index,1 skips index rows and returns one, so index is zero-based; past
                    // the end the result is null.
                    txtSql =
                        string.Format(
                            @"SELECT * FROM Account WHERE ({0})" + filtroFavorites + " ORDER BY " + sortBy + " LIMIT {1},1", filtroAdresses, index);
                }
                else
                {
                    txtSql =
                        string.Format(
                            @"SELECT * FROM Account WHERE ({0}) AND (Name LIKE ?  OR Client LIKE ? OR NIT LIKE ?)" + filtroFavorites + " ORDER BY " + sortBy + " LIMIT {1},1", filtroAdresses, index);
                }

                var terminoCompleto = string.Format("%{0}%", term);
                if (isLetter)
                {
                    terminoCompleto = string.Format("{0}%", term);
                }

                clientsEntity =
                    DataContext.Query<AccountEntity>(txtSql, terminoCompleto, terminoCompleto, terminoCompleto)
                        .FirstOrDefault();
            }

            return clientsEntity;
        }

        /// <summary>
        /// Funcion que obtiene las cuentas por padre
        /// </summary>
        /// <returns>AccountEntity</returns>
        public List<AccountEntity> GetAccountsChilds(string term, string parent)
        {
            List<AccountEntity> clientsEntity;
            lock (Locker)
            {
                string txtSql = string.Empty;

                if (string.IsNullOrEmpty(term))
                    txtSql = "SELECT * FROM Account WHERE Client = ? OR ParentCode = ? ORDER BY Name ";
                else
                    txtSql = "SELECT * FROM Account WHERE Client = ? OR ParentCode = ? AND (Name LIKE ?  OR Client LIKE ? OR NIT LIKE ?) ORDER BY Name ";

                var code = string.Format("{0}", parent);
                var terminoCompleto = string.Format("%{0}%", term);

                clientsEntity = DataContext.Query<AccountEntity>(txtSql, code, code, terminoCompleto, terminoCompleto, terminoCompleto);
            }
            return clientsEntity;
        }

        /// <summary>
        /// Consulta si la lista de materiales está cargada con clientes masivos
        /// </summary>
        public bool IsMassive()
        {
            AccountEntity clientsEntity = null;

            lock (Locker)
            {
                string txtSql = string.Empty;                

                // Only the row with the lowest Client code is checked.
                txtSql = string.Format("SELECT * FROM Account ORDER BY Client LIMIT 1");
                
                clientsEntity = DataContext.Query<AccountEntity>(txtSql).FirstOrDefault();
            }

            // An empty table, or a first row whose type is anything but INDUSTRIAL, counts as
            // massive.
            if (clientsEntity == null)
                return true;
            else if (clientsEntity.ClientTypeDescription !=null && clientsEntity.ClientTypeDescription.Trim().Equals("INDUSTRIAL"))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Retorna como primer resultado
        /// El cliente que fue insertado como primero por la tabla padre
        /// Generalmente es la cuenta
        /// </summary>
        /// <returns>AccountEntity</returns>
        public AccountEntity GetAccountParent()
        {
            AccountEntity clientsEntity = null;

            lock (Locker)
            {
                string txtSql = string.Empty;
                // No ORDER BY, so the row returned is whichever SQLite yields first, usually the
                // earliest inserted.
                txtSql = string.Format(@"SELECT * FROM Account WHERE UPPER(SearchType) = 'ZCTE' OR UPPER(SearchType) = 'ZCEM'  LIMIT 1");

                clientsEntity = DataContext.Query<AccountEntity>(txtSql).FirstOrDefault();
            }
            return clientsEntity;
        }

        /// <summary>
        /// Retorna la cuenta por el código
        /// </summary>
        public AccountEntity GetByCode(string code)
        {
            AccountEntity parentEntity = null;
            lock (Locker)
            {
                var txtSql = string.Empty;

                // Both the stored and the given code are trimmed, so padding on either side does
                // not stop a match; a null code throws.
                txtSql = string.Format(@"SELECT * FROM Account WHERE TRIM(Client) = ? ");

                var codeToFind = string.Format("{0}", code.Trim());
                parentEntity = DataContext.Query<AccountEntity>(txtSql, codeToFind).FirstOrDefault();
            }
            return parentEntity;
        }

        /// <summary>
        /// Retorna la cuenta padre por el código
        /// </summary>
        public AccountEntity GetParentByCode(string code)
        {
            AccountEntity parentEntity = null;
            lock (Locker)
            {
                var txtSql = string.Empty;

                // Same as GetByCode but only accepts ZCTE or ZCEM rows, so a ZCDE address with
                // that code returns null.
                txtSql = string.Format(@"SELECT * FROM Account WHERE (UPPER(SearchType) = 'ZCTE' OR UPPER(SearchType) = 'ZCEM' )  AND TRIM(Client) = ? ");

                var codeToFind = string.Format("{0}", code.Trim());
                parentEntity = DataContext.Query<AccountEntity>(txtSql, codeToFind).FirstOrDefault();
            }
            return parentEntity;
        }

        #endregion

    }
}
