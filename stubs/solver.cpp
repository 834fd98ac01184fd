// STAND-IN: part of the native stand-in (see common.h): solving and writing problems with GLPK.
#include <glpk.h>

#include <cctype>
#include <cmath>
#include <set>

#include "common.h"

namespace {
int bound_type(double lb, double ub) {
  bool hasLb = std::isfinite(lb), hasUb = std::isfinite(ub);
  if (!hasLb && !hasUb) return GLP_FR;
  if (!hasUb) return GLP_LO;
  if (!hasLb) return GLP_UP;
  return lb == ub ? GLP_FX : GLP_DB;
}

// A name that the CPLEX LP format accepts: letters, digits and '_' only, not starting with a digit,
// cut to 200 characters before a leading '_' and a numeric suffix that makes it unique within
// `used` are added.
std::string lp_name(const std::string& name, std::set<std::string>& used) {
  std::string s = name.substr(0, 200);
  for (char& ch : s)
    if (!std::isalnum(static_cast<unsigned char>(ch))) ch = '_';
  if (s.empty() || std::isdigit(static_cast<unsigned char>(s[0]))) s = "_" + s;
  std::string unique = s;
  for (int k = 2; !used.insert(unique).second; ++k) unique = s + "_" + std::to_string(k);
  return unique;
}

glp_prob* build(const LpProblem& p, bool named) {
  glp_term_out(GLP_OFF);
  glp_prob* lp = glp_create_prob();
  std::set<std::string> rowNames, colNames;
  glp_set_obj_dir(lp, p.maximize ? GLP_MAX : GLP_MIN);
  if (p.hasObjective) {
    glp_set_obj_coef(lp, 0, p.objectiveConstant);
    if (named && !p.objectiveName.empty()) glp_set_obj_name(lp, lp_name(p.objectiveName, rowNames).c_str());
  }
  int n = int(p.columns.size()), m = int(p.rows.size());
  if (n) glp_add_cols(lp, n);
  for (int j = 1; j <= n; ++j) {
    const LpColumn& c = p.columns[j - 1];
    double lb = c.integer ? std::ceil(c.lb) : c.lb, ub = c.integer ? std::floor(c.ub) : c.ub;
    glp_set_col_bnds(lp, j, bound_type(lb, ub), lb, ub);
    if (c.integer) glp_set_col_kind(lp, j, GLP_IV);
    if (p.hasObjective) glp_set_obj_coef(lp, j, c.objective);
    if (named) glp_set_col_name(lp, j, lp_name(c.name, colNames).c_str());
  }
  if (m) glp_add_rows(lp, m);
  std::vector<int> ia{0}, ja{0};
  std::vector<double> ar{0};
  for (int i = 1; i <= m; ++i) {
    const LpRow& r = p.rows[i - 1];
    glp_set_row_bnds(lp, i, bound_type(r.lb, r.ub), r.lb, r.ub);
    if (named) glp_set_row_name(lp, i, lp_name(r.name, rowNames).c_str());
    std::map<int, double> merged;
    for (const auto& t : r.coefficients) {
      if (t.first < 0 || t.first >= n) {
        glp_delete_prob(lp);
        fail(ERR_APPLICATION, "constraint " + r.name + " refers to a missing column");
      }
      merged[t.first + 1] += t.second;
    }
    for (const auto& t : merged) {
      if (t.second == 0) continue;
      ia.push_back(i);
      ja.push_back(t.first);
      ar.push_back(t.second);
    }
  }
  glp_load_matrix(lp, int(ia.size()) - 1, ia.data(), ja.data(), ar.data());
  return lp;
}

const char* basis_status(int stat) {
  switch (stat) {
    case GLP_BS: return "bas";
    case GLP_NL: return "low";
    case GLP_NU: return "upp";
    case GLP_NS: return "equ";
    default: return "none";
  }
}

const char* failure_message(int code) {
  switch (code) {
    case GLP_ESING: return "the basis matrix became singular";
    case GLP_ECOND: return "the basis matrix became ill-conditioned";
    case GLP_EITLIM: return "the iteration limit was reached";
    case GLP_ETMLIM: return "the time limit was reached";
    default: return "the solver failed";
  }
}

void interrupt_callback(glp_tree* tree, void* info) {
  const auto& interrupted = *static_cast<const std::function<bool()>*>(info);
  if (interrupted && interrupted()) glp_ios_terminate(tree);
}
}  // namespace

LpResult solve_lp(const LpProblem& problem, const std::function<bool()>& interrupted) {
  LpResult res;
  size_t n = problem.columns.size(), m = problem.rows.size();
  res.columnValue.assign(n, 0);
  res.columnReducedCost.assign(n, 0);
  res.columnStatus.assign(n, "none");
  res.rowValue.assign(m, 0);
  res.rowDual.assign(m, 0);
  res.rowStatus.assign(m, "none");
  if (interrupted && interrupted()) {
    res.status = LP_INTERRUPTED;
    res.message = "the solve was interrupted";
    return res;
  }
  bool mip = false;
  for (const auto& c : problem.columns) mip = mip || c.integer;

  glp_prob* lp = build(problem, false);
  glp_smcp smcp;
  glp_init_smcp(&smcp);
  smcp.msg_lev = GLP_MSG_OFF;
  smcp.presolve = GLP_OFF;
  int ret = glp_simplex(lp, &smcp);
  int lpStatus = glp_get_status(lp);
  bool mipValues = false;
  if (ret == GLP_EBOUND) {
    res.status = LP_INFEASIBLE;
    res.message = "infeasible problem: a lower bound is above its upper bound";
  } else if (ret != 0) {
    res.status = LP_FAILURE;
    res.message = failure_message(ret);
  } else if (lpStatus == GLP_NOFEAS || lpStatus == GLP_INFEAS) {
    res.status = LP_INFEASIBLE;
    res.message = "the problem has no feasible solution";
  } else if (lpStatus == GLP_UNBND) {
    res.status = LP_UNBOUNDED;
    res.message = "the problem is unbounded";
  } else if (lpStatus != GLP_OPT) {
    res.status = LP_FAILURE;
    res.message = "the solver found no optimal solution";
  } else if (!mip) {
    res.status = LP_SOLVED;
    res.message = "optimal solution found";
  } else {
    glp_iocp iocp;
    glp_init_iocp(&iocp);
    iocp.msg_lev = GLP_MSG_OFF;
    iocp.presolve = GLP_OFF;
    iocp.cb_func = interrupt_callback;
    iocp.cb_info = const_cast<std::function<bool()>*>(&interrupted);
    ret = glp_intopt(lp, &iocp);
    int mipStatus = glp_mip_status(lp);
    mipValues = mipStatus == GLP_OPT || mipStatus == GLP_FEAS;
    if (ret == GLP_ESTOP) {
      res.status = LP_INTERRUPTED;
      res.message = "the solve was interrupted";
    } else if (ret != 0) {
      res.status = LP_FAILURE;
      res.message = failure_message(ret);
    } else if (mipStatus == GLP_OPT) {
      res.status = LP_SOLVED;
      res.message = "integer optimal solution found";
    } else if (mipStatus == GLP_NOFEAS) {
      res.status = LP_INFEASIBLE;
      res.message = "the problem has no integer feasible solution";
    } else {
      res.status = LP_FAILURE;
      res.message = "the solver found no optimal integer solution";
    }
  }

  res.objective = mipValues ? glp_mip_obj_val(lp) : glp_get_obj_val(lp);
  for (size_t j = 0; j < n; ++j) {
    int k = int(j) + 1;
    res.columnValue[j] = mipValues ? glp_mip_col_val(lp, k) : glp_get_col_prim(lp, k);
    if (!mip) res.columnReducedCost[j] = glp_get_col_dual(lp, k);
    res.columnStatus[j] = basis_status(glp_get_col_stat(lp, k));
  }
  for (size_t i = 0; i < m; ++i) {
    int k = int(i) + 1;
    res.rowValue[i] = mipValues ? glp_mip_row_val(lp, k) : glp_get_row_prim(lp, k);
    if (!mip) res.rowDual[i] = glp_get_row_dual(lp, k);
    res.rowStatus[i] = basis_status(glp_get_row_stat(lp, k));
  }
  glp_delete_prob(lp);
  return res;
}

void write_lp(const LpProblem& problem, const std::string& path) {
  glp_prob* lp = build(problem, true);
  int ret = glp_write_lp(lp, nullptr, path.c_str());
  glp_delete_prob(lp);
  if (ret != 0) fail(ERR_SELVONEX, "cannot write " + path);
}
