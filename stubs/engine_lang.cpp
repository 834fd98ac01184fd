// STAND-IN (see common.h): lexer, parser and statement runner of the stand-in's interpreter.
#include <cctype>
#include <cmath>
#include <deque>
#include <fstream>
#include <sstream>

#include "engine.h"

namespace eng {

bool parse_number(const std::string& s, double& d) {
  if (s == "Infinity" || s == "+Infinity") {
    d = INFINITY;
    return true;
  }
  if (s == "-Infinity") {
    d = -INFINITY;
    return true;
  }
  size_t i = 0, n = s.size();
  if (i < n && (s[i] == '+' || s[i] == '-')) i++;
  size_t digits = 0;
  while (i < n && isdigit((unsigned char)s[i])) i++, digits++;
  if (i < n && s[i] == '.') {
    i++;
    while (i < n && isdigit((unsigned char)s[i])) i++, digits++;
  }
  if (!digits) return false;
  if (i < n && (s[i] == 'e' || s[i] == 'E')) {
    size_t j = i + 1;
    if (j < n && (s[j] == '+' || s[j] == '-')) j++;
    if (j >= n || !isdigit((unsigned char)s[j])) return false;
    while (j < n && isdigit((unsigned char)s[j])) j++;
    i = j;
  }
  if (i != n) return false;
  d = strtod(s.c_str(), nullptr);
  return true;
}

static bool is_word(const std::string& s) {
  double d;
  if (s.empty() || parse_number(s, d)) return false;
  for (char c : s)
    if (!isalnum((unsigned char)c) && c != '_' && c != '.' && c != '+' && c != '-') return false;
  return true;
}

static std::string quote(const std::string& s) {
  std::string r = "'";
  for (char c : s) r += c == '\'' ? std::string("''") : std::string(1, c);
  return r + "'";
}

std::string data_item(const Variant& v) {
  if (v.type == VT_NUMERIC) return format_number(v.dbl);
  return is_word(v.str) ? v.str : quote(v.str);
}

std::string data_tuple(const Tuple& t) {
  if (t.items.size() == 1) return data_item(t.items[0]);
  std::string r = "(";
  for (size_t i = 0; i < t.items.size(); i++) r += (i ? ", " : "") + data_item(t.items[i]);
  return r + ")";
}

std::string quote_option(const std::string& v) {
  for (char c : v)
    if (!isalnum((unsigned char)c) && c != '_' && c != '.' && c != '-' && c != '+') return quote(v);
  return v.empty() ? quote(v) : v;
}

// ---- Lexer ----------------------------------------------------------------------------------
struct Lexer {
  const std::string& s;
  std::string source;
  size_t p = 0, lineStart = 0;
  int line = 1;
  bool data = false;

  Lexer(const std::string& text, const std::string& src) : s(text), source(src) {}

  [[noreturn]] void error(const std::string& msg, size_t at) {
    fail(ERR_SYNTAX, msg, source, line, (int)(at - lineStart) + 1);
  }

  void skip() {
    while (p < s.size()) {
      char c = s[p];
      if (c == '\n') {
        p++;
        line++;
        lineStart = p;
      } else if (isspace((unsigned char)c))
        p++;
      else if (c == '#') {
        while (p < s.size() && s[p] != '\n') p++;
      } else
        break;
    }
  }

  Token lex() {
    skip();
    Token t;
    t.pos = p;
    t.line = line;
    t.col = (int)(p - lineStart) + 1;
    if (p >= s.size()) return t;
    char c = s[p];
    if (c == '\'' || c == '"') {
      size_t q = p + 1;
      std::string v;
      for (;;) {
        if (q >= s.size()) error("unterminated string", p);
        if (s[q] == c) {
          if (q + 1 < s.size() && s[q + 1] == c) {
            v += c;
            q += 2;
            continue;
          }
          q++;
          break;
        }
        if (s[q] == '\n') {
          line++;
          lineStart = q + 1;
        }
        v += s[q++];
      }
      t.type = Token::STR;
      t.text = v;
      t.raw = s.substr(p, q - p);
      p = q;
      return t;
    }
    if (data) {
      static const std::string stops = " \t\r\n;,()[]:'\"#";
      if (s.compare(p, 2, ":=") == 0) return sym(t, 2);
      if (stops.find(c) != std::string::npos) return sym(t, 1);
      size_t q = p;
      while (q < s.size() && stops.find(s[q]) == std::string::npos) q++;
      t.raw = t.text = s.substr(p, q - p);
      p = q;
      t.type = parse_number(t.text, t.num) ? Token::NUM : Token::NAME;
      return t;
    }
    if (c == '$' || isalpha((unsigned char)c) || c == '_') {
      if (s.compare(p, 4, "s.t.") == 0 && (p + 4 >= s.size() || !isalnum((unsigned char)s[p + 4]))) {
        t.type = Token::NAME;
        t.raw = t.text = "s.t.";
        p += 4;
        return t;
      }
      size_t q = p + (c == '$');
      while (q < s.size() && (isalnum((unsigned char)s[q]) || s[q] == '_')) q++;
      t.raw = s.substr(p, q - p);
      if (c == '$') {
        if (q == p + 1) error("name expected after '$'", p);
        t.type = Token::ENV;
        t.text = t.raw.substr(1);
      } else {
        t.type = Token::NAME;
        t.text = t.raw;
      }
      p = q;
      return t;
    }
    if (isdigit((unsigned char)c) || (c == '.' && p + 1 < s.size() && isdigit((unsigned char)s[p + 1]))) {
      size_t q = p;
      while (q < s.size() && isdigit((unsigned char)s[q])) q++;
      if (q < s.size() && s[q] == '.' && !(q + 1 < s.size() && s[q + 1] == '.')) {
        q++;
        while (q < s.size() && isdigit((unsigned char)s[q])) q++;
      }
      if (q < s.size() && (s[q] == 'e' || s[q] == 'E')) {
        size_t r = q + 1;
        if (r < s.size() && (s[r] == '+' || s[r] == '-')) r++;
        if (r < s.size() && isdigit((unsigned char)s[r])) {
          while (r < s.size() && isdigit((unsigned char)s[r])) r++;
          q = r;
        }
      }
      t.type = Token::NUM;
      t.raw = t.text = s.substr(p, q - p);
      t.num = strtod(t.text.c_str(), nullptr);
      p = q;
      return t;
    }
    static const char* two[] = {":=", "<=", ">=", "==", "!=", "<-", ".."};
    for (const char* w : two)
      if (s.compare(p, 2, w) == 0) return sym(t, 2);
    if (std::string(";,:{}[]()+-*/^.=<>").find(c) != std::string::npos) return sym(t, 1);
    error(std::string("unexpected character '") + c + "'", p);
  }

  Token sym(Token& t, size_t n) {
    t.type = Token::SYM;
    t.raw = t.text = s.substr(p, n);
    p += n;
    return t;
  }
};

// Whether a '-' after token t is a unary minus.
static bool unary_before(const Token& t) {
  if (t.type == Token::SYM) return t.text != ")" && t.text != "]" && t.text != "}";
  return t.type == Token::NAME && (t.text == "default" || t.text == "in");
}

// Joins tokens into the canonical text of a declaration or an expression.
static std::string join_tokens(const std::vector<Token>& t, size_t a, size_t b) {
  std::string r;
  for (size_t i = a; i < b; i++) {
    const Token& k = t[i];
    bool space = i > a;
    if (space && k.type == Token::SYM &&
        (k.text == "," || k.text == ";" || k.text == ")" || k.text == "]" || k.text == "}" || k.text == ":" ||
         k.text == "."))
      space = false;
    if (space && k.type == Token::SYM && k.text == "[" && t[i - 1].type == Token::NAME) space = false;
    if (space && t[i - 1].type == Token::SYM &&
        (t[i - 1].text == "(" || t[i - 1].text == "[" || t[i - 1].text == "{" || t[i - 1].text == "."))
      space = false;
    if (space && t[i - 1].type == Token::SYM && t[i - 1].text == "-" &&
        (i - 1 == a || unary_before(t[i - 2])))
      space = false;  // unary minus: -1
    if (space) r += ' ';
    r += k.raw;
  }
  return r;
}

// ---- Parser -----------------------------------------------------------------------------------
struct Parser {
  Lexer lx;
  std::deque<Token> buf;
  std::vector<Token> hist;

  Parser(const std::string& text, const std::string& source, bool data) : lx(text, source) { lx.data = data; }

  Token& peek(size_t k = 0) {
    while (buf.size() <= k) buf.push_back(lx.lex());
    return buf[k];
  }
  Token take() {
    Token t = peek();
    buf.pop_front();
    hist.push_back(t);
    return t;
  }
  void setMode(bool data) {
    if (!buf.empty()) {
      lx.p = buf.front().pos;
      lx.line = buf.front().line;
      lx.lineStart = buf.front().pos - (buf.front().col - 1);
      buf.clear();
    }
    lx.data = data;
  }
  bool sym(const char* s, size_t k = 0) { return peek(k).type == Token::SYM && peek(k).text == s; }
  bool word(const char* s, size_t k = 0) { return peek(k).type == Token::NAME && peek(k).text == s; }
  [[noreturn]] void error(const std::string& msg) {
    const Token& t = peek();
    std::string found = t.type == Token::END ? "end of input" : "'" + t.raw + "'";
    fail(ERR_SYNTAX, msg + ", found " + found, lx.source, t.line, t.col);
  }
  void expect(const char* s) {
    if (!sym(s)) error(std::string("expected '") + s + "'");
    take();
  }
  std::string name() {
    if (peek().type != Token::NAME) error("name expected");
    return take().text;
  }

  // ---- expressions ----
  ExprP expr() {
    ExprP l = term();
    while (sym("+") || sym("-")) {
      auto e = std::make_shared<Expr>();
      e->type = Expr::BIN;
      e->op = take().text[0];
      e->args = {l, term()};
      l = e;
    }
    return l;
  }
  ExprP term() {
    ExprP l = unary();
    while (sym("*") || sym("/")) {
      auto e = std::make_shared<Expr>();
      e->type = Expr::BIN;
      e->op = take().text[0];
      e->args = {l, unary()};
      l = e;
    }
    return l;
  }
  ExprP unary() {
    if (sym("-") || sym("+")) {
      bool neg = take().text == "-";
      ExprP a = unary();
      if (!neg) return a;
      auto e = std::make_shared<Expr>();
      e->type = Expr::NEG;
      e->args = {a};
      return e;
    }
    ExprP l = primary();
    if (sym("^")) {
      take();
      auto e = std::make_shared<Expr>();
      e->type = Expr::BIN;
      e->op = '^';
      e->args = {l, unary()};
      return e;
    }
    return l;
  }
  ExprP primary() {
    auto e = std::make_shared<Expr>();
    Token& t = peek();
    if (t.type == Token::NUM) {
      e->type = Expr::NUM;
      e->num = take().num;
    } else if (t.type == Token::STR) {
      e->type = Expr::STR;
      e->str = take().text;
    } else if (t.type == Token::ENV) {
      e->type = Expr::ENV;
      e->str = take().text;
    } else if (sym("(")) {
      take();
      e = expr();
      expect(")");
    } else if (t.type == Token::NAME && t.text == "sum" && sym("{", 1)) {
      take();
      e->type = Expr::SUM;
      e->idx = indexing();
      e->args = {term()};
    } else if (t.type == Token::NAME) {
      e->type = Expr::REF;
      e->str = take().text;
      if (sym("[")) {
        e->subscripted = true;
        e->args = subscripts();
      }
      if (sym(".") && peek(1).type == Token::NAME) {
        take();
        e->suffix = take().text;
      }
    } else {
      error("expression expected");
    }
    return e;
  }
  std::vector<ExprP> subscripts() {
    expect("[");
    std::vector<ExprP> r;
    for (;;) {
      r.push_back(expr());
      if (sym(",")) {
        take();
        continue;
      }
      expect("]");
      return r;
    }
  }

  // ---- sets and indexing ----
  SetExprP setExpr() {
    auto s = std::make_shared<SetExpr>();
    if (sym("{")) {
      take();
      s->type = SetExpr::LIT;
      if (sym("}")) {
        take();
        return s;
      }
      for (;;) {
        std::vector<ExprP> m;
        if (sym("(")) {
          take();
          for (;;) {
            m.push_back(expr());
            if (sym(",")) {
              take();
              continue;
            }
            expect(")");
            break;
          }
        } else {
          m.push_back(expr());
        }
        s->members.push_back(m);
        if (sym(",")) {
          take();
          continue;
        }
        expect("}");
        return s;
      }
    }
    Token start = peek();
    ExprP e = expr();
    if (sym("..")) {
      take();
      s->type = SetExpr::RANGE;
      s->lo = e;
      s->hi = expr();
      return s;
    }
    if (e->type != Expr::REF || !e->suffix.empty())
      fail(ERR_SYNTAX, "set expression expected", lx.source, start.line, start.col);
    s->type = SetExpr::REF;
    s->name = e->str;
    s->subs = e->args;
    return s;
  }
  Indexing indexing() {
    Indexing idx;
    expect("{");
    for (;;) {
      IndexItem it;
      if (sym("(")) {
        take();
        for (;;) {
          it.dummies.push_back(name());
          if (sym(",")) {
            take();
            continue;
          }
          expect(")");
          break;
        }
        if (!word("in")) error("expected 'in'");
        take();
      } else if (peek().type == Token::NAME && word("in", 1)) {
        it.dummies.push_back(take().text);
        take();
      }
      size_t a = hist.size();
      it.set = setExpr();
      it.text = join_tokens(hist, a, hist.size());
      idx.items.push_back(it);
      if (sym(",")) {
        take();
        continue;
      }
      expect("}");
      return idx;
    }
  }
  Indexing optIndexing() { return sym("{") ? indexing() : Indexing(); }

  // ---- statements ----
  bool statement(Stmt& st) {
    for (;;) {
      if (peek().type == Token::END) return false;
      if (lx.data) {
        if (dataStatement(st)) return true;
      } else if (modelStatement(st)) {
        return true;
      }
    }
  }

  std::vector<std::vector<Variant>> dataItems(const char* end) {
    std::vector<std::vector<Variant>> r;
    for (;;) {
      if (sym(end)) return r;
      if (sym(",")) {
        take();
        continue;
      }
      if (sym("(")) {
        take();
        std::vector<Variant> g;
        while (!sym(")")) {
          if (sym(",")) {
            take();
            continue;
          }
          g.push_back(dataValue());
        }
        take();
        r.push_back(g);
        continue;
      }
      r.push_back({dataValue()});
    }
  }
  Variant dataValue() {
    Token& t = peek();
    if (t.type == Token::NUM) return Variant(take().num);
    if (t.type == Token::NAME || t.type == Token::STR) return Variant(take().text);
    error("data item expected");
  }

  // returns false for statements that have no effect (data; model;)
  bool dataStatement(Stmt& st) {
    if (word("model") || word("data")) {
      bool model = take().text == "model";
      expect(";");
      if (model) setMode(false);
      return false;
    }
    if (word("set")) {
      take();
      st = Stmt();
      st.type = Stmt::DATA_SET;
      st.name = name();
      if (sym("[")) {
        take();
        st.key = dataItems("]");
        take();
      }
      expect(":=");
      st.groups = dataItems(";");
      take();
      return true;
    }
    if (word("param")) {
      take();
      st = Stmt();
      st.type = Stmt::DATA_PARAM;
      st.name = name();
      if (word("default")) {
        take();
        st.hasDefault = true;
        st.dflt = dataValue();
      }
      if (sym(":=")) {
        take();
        st.groups = dataItems(";");
      }
      expect(";");
      return true;
    }
    error("expected 'set' or 'param' in data");
  }

  Stmt ref(Stmt::Type type) {
    Stmt st;
    st.type = type;
    st.name = name();
    if (sym("[")) {
      st.subscripted = true;
      st.subs = subscripts();
    }
    return st;
  }

  std::vector<std::string> nameList() {
    std::vector<std::string> r;
    while (!sym(";")) {
      r.push_back(name());
      if (sym(","))
        take();
      else
        break;
    }
    return r;
  }

  std::string optionValue() {
    Token& t = peek();
    if (t.type == Token::NAME || t.type == Token::STR) return take().text;
    if (t.type == Token::NUM) return take().raw;
    if (sym("-") && peek(1).type == Token::NUM) {
      take();
      return "-" + take().raw;
    }
    error("option value expected");
  }

  bool modelStatement(Stmt& st) {
    if (peek().type != Token::NAME) error("statement expected");
    std::string w = peek().text;
    size_t start = hist.size();
    st = Stmt();
    if (w == "data") {
      take();
      expect(";");
      setMode(true);
      return false;
    }
    if (w == "model") {
      take();
      expect(";");
      return false;
    }
    if (w == "set" || w == "param" || w == "var" || w == "minimize" || w == "maximize" || w == "subject" ||
        w == "s.t." || w == "suffix" || w == "table") {
      declaration(st);
      st.decl->text = join_tokens(hist, start, hist.size());
      for (size_t i = start + 1; i < hist.size(); i++)
        if (hist[i].type == Token::NAME) st.names.push_back(hist[i].text);
      return true;
    }
    take();
    if (w == "let") {
      st = ref(Stmt::LET);
      expect(":=");
      if (sym("{")) {
        st.setExpr = setExpr();
      } else {
        st.expr = expr();
        if (sym("..")) {
          take();
          st.setExpr = std::make_shared<SetExpr>();
          st.setExpr->type = SetExpr::RANGE;
          st.setExpr->lo = st.expr;
          st.setExpr->hi = expr();
          st.expr = nullptr;
        }
      }
    } else if (w == "fix") {
      st = ref(Stmt::FIX);
      if (sym(":=")) {
        take();
        st.expr = expr();
      }
    } else if (w == "unfix" || w == "drop" || w == "restore" || w == "objective") {
      st = ref(w == "unfix"     ? Stmt::UNFIX
               : w == "drop"    ? Stmt::DROP
               : w == "restore" ? Stmt::RESTORE
                                : Stmt::OBJECTIVE);
    } else if (w == "option") {
      st.type = Stmt::OPTION_SHOW;
      for (;;) {
        std::string n = name();
        if (sym(",") || sym(";")) {
          st.names.push_back(n);
        } else {
          st.type = Stmt::OPTION_SET;
          st.options.push_back({n, optionValue()});
        }
        if (sym(",")) {
          take();
          continue;
        }
        break;
      }
      if (st.type == Stmt::OPTION_SET && !st.names.empty()) error("option value expected");
    } else if (w == "solve") {
      st.type = Stmt::SOLVE;
    } else if (w == "display") {
      st.type = Stmt::DISPLAY;
      for (;;) {
        size_t a = hist.size();
        ExprP e = expr();
        st.items.push_back({e, join_tokens(hist, a, hist.size())});
        if (sym(",")) {
          take();
          continue;
        }
        break;
      }
    } else if (w == "show" || w == "expand" || w == "xref") {
      st.type = w == "show" ? Stmt::SHOW : w == "expand" ? Stmt::EXPAND : Stmt::XREF;
      st.names = nameList();
      if (st.type == Stmt::XREF && st.names.empty()) error("name expected");
    } else if (w == "read") {
      if (!word("table")) error("expected 'table'");
      take();
      st.type = Stmt::READ_TABLE;
      st.name = name();
    } else if (w == "write") {
      if (word("table") && peek(1).type == Token::NAME) {
        take();
        st.type = Stmt::WRITE_TABLE;
        st.name = name();
      } else {
        st.type = Stmt::WRITE;
        if (peek().type != Token::NAME && peek().type != Token::STR) error("file name expected");
        st.name = take().text;
      }
    } else {
      fail(ERR_SYNTAX, "unknown statement '" + w + "'", lx.source, hist.back().line, hist.back().col);
    }
    expect(";");
    return true;
  }

  void declaration(Stmt& st) {
    auto e = std::make_shared<Entity>();
    st.type = Stmt::DECL;
    st.decl = e;
    std::string w = take().text;
    if (w == "subject") {
      if (!word("to")) error("expected 'to'");
      take();
    }
    e->kind = w == "set"                           ? K_SET
              : w == "param"                       ? K_PARAM
              : w == "var"                         ? K_VAR
              : w == "minimize" || w == "maximize" ? K_OBJ
              : w == "suffix"                      ? K_SUFFIX
              : w == "table"                       ? K_TABLE
                                                   : K_CON;
    e->maximize = w == "maximize";
    e->name = name();
    if (e->kind == K_SUFFIX) {
      expect(";");
      return;
    }
    if (e->kind == K_TABLE) {
      if (!word("IN") && !word("OUT")) error("expected IN or OUT");
      e->table.out = take().text == "OUT";
      if (peek().type != Token::STR) error("file name expected");
      e->table.file = take().text;
      expect(":");
      if (peek().type == Token::NAME && sym("<-", 1)) {
        e->table.setName = take().text;
        take();
      }
      expect("[");
      for (;;) {
        e->table.keys.push_back(name());
        if (sym(",")) {
          take();
          continue;
        }
        expect("]");
        break;
      }
      while (sym(",")) {
        take();
        e->table.columns.push_back(name());
      }
      expect(";");
      return;
    }
    e->idx = optIndexing();
    if (e->kind == K_OBJ || e->kind == K_CON) {
      expect(":");
      if (e->kind == K_OBJ) {
        e->body = expr();
      } else {
        e->parts[0] = expr();
        for (int i = 0; i < 2; i++) {
          if (!(sym("<=") || sym(">=") || sym("=") || sym("=="))) {
            if (i == 0) error("expected '<=', '>=' or '='");
            break;
          }
          e->rels[i] = take().text;
          if (e->rels[i] == "==") e->rels[i] = "=";
          e->parts[i + 1] = expr();
        }
      }
      expect(";");
      return;
    }
    while (!sym(";")) {
      if (sym(",")) {
        take();
        continue;
      }
      if (e->kind == K_SET && word("dimen")) {
        take();
        if (peek().type != Token::NUM || peek().num < 1 || peek().num != std::floor(peek().num))
          error("dimension expected");
        e->dimen = (int)take().num;
      } else if (e->kind == K_SET && (sym(":=") || sym("="))) {
        e->defined = take().text == "=";
        e->setValue = setExpr();
      } else if (e->kind == K_PARAM && word("symbolic")) {
        take();
        e->symbolic = true;
      } else if (e->kind == K_PARAM && word("default")) {
        take();
        e->dflt = expr();
      } else if (e->kind == K_PARAM && (sym(":=") || sym("="))) {
        e->defined = take().text == "=";
        e->value = expr();
      } else if (e->kind == K_VAR && (word("integer") || word("binary"))) {
        e->integrality = take().text == "integer" ? INTEGRALITY_INTEGER : INTEGRALITY_BINARY;
      } else if (e->kind == K_VAR && (sym(">=") || sym("<="))) {
        bool lower = take().text == ">=";
        (lower ? e->lb : e->ub) = expr();
      } else if (e->kind == K_VAR && sym(":=")) {
        take();
        e->value = expr();
      } else {
        error("unexpected item in declaration");
      }
    }
    take();
  }
};

// ---- The runner --------------------------------------------------------------------------------
void Engine::reportError(const EngineError& e) { (err ? err : default_error_handler())->error(e.info); }

void Engine::warn(const std::string& message) {
  ErrorInfo info;
  info.message = message;
  (err ? err : default_error_handler())->warning(info);
}

void Engine::run(const std::string& text, const std::string& source, bool dataMode) {
  Parser ps(text, source, dataMode);
  try {
    Stmt st;
    for (;;) {
      if (stop) return;
      size_t at = ps.hist.size();
      if (!ps.statement(st)) return;
      const Token& first = ps.hist[at];
      try {
        exec(st);
      } catch (EngineError& e) {
        if (e.info.source.empty() && e.info.kind != ERR_SYNTAX) {
          e.info.source = source;
          e.info.line = first.line;
          e.info.offset = first.col;
        }
        throw;
      }
    }
  } catch (const EngineError& e) { reportError(e); }
}

void Engine::runFile(const std::string& file, bool dataMode) {
  std::ifstream in(path(file), std::ios::binary);
  if (!in) {
    try {
      fail(ERR_SELVONEX, "cannot open file " + file);
    } catch (const EngineError& e) {
      reportError(e);
      return;
    }
  }
  std::stringstream ss;
  ss << in.rdbuf();
  run(ss.str(), file, dataMode);
}

std::string Engine::getOutput(const std::string& text) {
  std::string captured;
  captures.push_back(&captured);
  try {
    run(text, "-", false);
  } catch (...) {
    captures.pop_back();
    throw;
  }
  captures.pop_back();
  return captured;
}

Variant Engine::getValue(const std::string& text) {
  try {
    Parser ps(text, "-", false);
    ExprP e = ps.expr();
    if (ps.sym(";")) ps.take();
    if (ps.peek().type != Token::END) ps.error("end of expression expected");
    Scope scope;
    return eval(*e, scope);
  } catch (const EngineError& e) { reportError(e); }
  return Variant();
}

}  // namespace eng
